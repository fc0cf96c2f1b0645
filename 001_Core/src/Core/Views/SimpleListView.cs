/*
 * Shows a list of Model.Items, each row drawn by SimpleListViewCell.
 */
using Xamarin.Forms;

namespace Core.Views
{
	public class SimpleListView : BaseView
	{
		public SimpleListView ()
		{
			var grid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, Padding = 0 };
			var listView = new ListView {
				ItemTemplate = new DataTemplate(typeof(SimpleListViewCell)),
				RowHeight = 50,
				SeparatorVisibility = SeparatorVisibility.None
			};
			listView.SetBinding (ListView.ItemsSourceProperty, "Model.Items", BindingMode.Default, null);
			// TwoWay writes taps into the view model's SelectedItem, which triggers navigation and
			// then clears the selection.
			listView.SetBinding (ListView.SelectedItemProperty, "SelectedItem", BindingMode.TwoWay, null);
			// The footer receives the binding context itself, and NoResultsView is built from
			// that.
			listView.SetBinding (ListView.FooterProperty, ".");
			listView.FooterTemplate = new DataTemplate(() => {
				return new NoResultsView(0);
			});

			grid.Children.Add (listView);

			Content = grid;

		}
	}
}
