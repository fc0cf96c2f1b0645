using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// List of rows with an image, a title and a detail line.
	/// </summary>
	public class ImageListView : BaseView
	{
		public ImageListView ()
		{
			var grid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, Padding = 0 };

			var listView = new ExtendedListView {
				RowHeight = 72,
				BackgroundColor = Color.White,
				SeparatorVisibility = SeparatorVisibility.Default,
				SeparatorColor = Theme.Current.BorderColor,
				SeparatorIndent = 72,
				ItemTemplate = new DataTemplate (typeof(ImageListViewCell))
			};

			listView.SetBinding (ListView.ItemsSourceProperty, "Model.Items");
			// TwoWay so the view model can clear the selection once the row's page is pushed.
			listView.SetBinding (ListView.SelectedItemProperty, "SelectedItem", BindingMode.TwoWay);

			grid.Children.Add (listView);

			Content = grid;
		}
	}
}
