/*
 * Shows a list section as a header with the section title above a vertical stack of
 * SimpleListItemView rows, one per item. The constructor binds ItemSelectedCommand to the view
 * model's ItemCommand. When the binding context changes, each row gets a tap recognizer that runs
 * that command with the row's Item, which pushes the item's page.
 */
using Core.ViewModels;
using Glad.Api.Models;
using Xamarin.Forms;

namespace Core.Views
{
	public class SectionViewListSectionView : BaseView
	{	
		public static readonly BindableProperty ItemSelectedCommandProperty = BindableProperty.Create ("ItemSelectedCommand", typeof(Command), typeof(SectionViewListSectionView), null, BindingMode.TwoWay);
		
		public Command ItemSelectedCommand
		{
			set {
				if (ItemSelectedCommand == value)
					return;
				SetValue(ItemSelectedCommandProperty, value);
				OnPropertyChanged("ItemSelectedCommand");
			}
			get { return (Command)GetValue(ItemSelectedCommandProperty); }
		}
		
		/// <summary>
		/// outer holds the header and inner; the rows go into inner, whose 10-unit bottom padding
		/// sits below the last row.
		/// </summary>
		StackLayout outer, inner;

		public SectionViewListSectionView ()
		{
			outer = new StackLayout { 
				Padding = 0, 
				Spacing = 2, 
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			inner = new StackLayout {
				Padding = new Thickness (0, 0, 0, 10),
				Spacing = 2, 
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			

			var icon = ViewExtensions.CreateIconLabel (Color.Gray, "icons", null, "Model.Icon", fontSize: 20);
			icon.VerticalOptions = LayoutOptions.Center;
			
			var label = ViewExtensions.CreateLabel (null, "Model.SectionTitle", "SectionTitleStyle");
			label.VerticalOptions = LayoutOptions.Center;
			
			var headerLayout = new StackLayout {
				Padding = 10,
				Spacing = 10,
				Orientation = StackOrientation.Horizontal,
			};
			headerLayout.Children.Add (label);
			
			outer.Children.Add (headerLayout);
			outer.Children.Add (inner);
			
			// Binds to the view model's ItemCommand so the rows built later can attach it.
			this.SetBinding (ItemSelectedCommandProperty, "ItemCommand");
			
			Content = outer;
		}
		
		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();
			var vm = BindingContext as SectionViewListSectionViewModel;
			
			// Requires a SectionViewListSectionViewModel with non-null Items; each change appends
			// a further set of rows to inner.
			foreach (var item in vm.Model.Items) {
				var listItem = new SimpleListItemView(item);
				listItem.GestureRecognizers.Add (new TapGestureRecognizer { Command = ItemSelectedCommand, CommandParameter = item });
				
				inner.Children.Add (listItem);
			}
		}
	}
}
