/*
 * Builds a 44-high row with three columns: a 40-wide icon, a title that takes the remaining width,
 * and a 20-wide disclosure. The labels bind to Icon and Title on the row's binding context.
 */
using Xamarin.Forms;

namespace Core.Views
{
	public class SimpleListItemView : BaseView
	{
		public SimpleListItemView ()
		{
			var grid = new Grid { 
				HorizontalOptions = LayoutOptions.FillAndExpand, 
				Padding = new Thickness(10, 0, 10, 0),
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 44
			};

			grid.RowDefinitions.Add (new RowDefinition ());
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = 40 });
			grid.ColumnDefinitions.Add (new ColumnDefinition ());
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = 20 });

			var icon = ViewExtensions.CreateIconLabel (Color.Gray, "icons", null, "Icon", null, 20);
			icon.VerticalOptions = LayoutOptions.Center;
			// Visibility follows the Icon value through HasValueConverter, so rows without an icon
			// can show an empty first column.
			icon.SetBinding (Label.IsVisibleProperty, "Icon", converter: new HasValueConverter());
			var title = ViewExtensions.CreateLabel (null, "Title", null, null);
			title.VerticalOptions = LayoutOptions.Center;
			title.HorizontalOptions = LayoutOptions.FillAndExpand;
			grid.AddView (icon, 0, 0);
			grid.AddView (title, 0, 1);

			grid.AddView (ViewExtensions.CreateDisclosure (), 0, 2);

			Content = grid;

		}

		/// <summary>
		/// Lets the row be used outside a list by supplying its binding context directly.
		/// </summary>
		public SimpleListItemView(object bindingContext) : this()
		{
			BindingContext = bindingContext;
		}
	}
}
