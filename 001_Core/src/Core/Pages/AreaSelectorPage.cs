/*
 * Lays a list of area titles and a busy indicator into one grid. Both are bound to the page's
 * context, which supplies Areas, SelectedArea and IsBusy.
 */
using Core.Views;
using Xamarin.Forms;

namespace Core.Pages
{
	/// <summary>
	/// The areas a guest can explore; tapping one opens it.
	/// </summary>
	public class AreaSelectorPage : BasePage
	{
		public AreaSelectorPage ()
		{
			Title = "Select an area";

			var listView = new ExtendedListView {
				RowHeight = 50,
				SeparatorColor = Theme.Current.BorderColor,
				ItemTemplate = new DataTemplate (() => {
					var cell = new TextCell ();
					cell.SetBinding (TextCell.TextProperty, "Title");
					return cell;
				}),
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			listView.SetBinding (ListView.ItemsSourceProperty, "Areas");
			// Two-way, so a tap writes the chosen area back to SelectedArea.
			listView.SetBinding (ListView.SelectedItemProperty, "SelectedArea", BindingMode.TwoWay);

			var grid = new Grid {
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = 0
			};
			grid.Children.Add (listView);
			// Both children sit in the grid's single cell, so the indicator draws over the list.
			grid.Children.Add (ViewExtensions.CreateActivityIndicator ("IsBusy"));

			Content = grid;
		}
	}
}
