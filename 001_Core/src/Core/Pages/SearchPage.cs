using Core.ViewModels;
using Core.Views;
using Glad.Api.Models;
using Xamarin.Forms;

namespace Core.Pages
{
	/// <summary>
	/// Keyword search: the search bar runs SearchKeywordCommand on SearchValue and the list shows
	/// the items of the returned list descriptor. A tapped result opens its path or view.
	/// </summary>
	public class SearchPage : BasePage
	{
		public SearchPage ()
		{
			this.SetBinding (TitleProperty, "Model.Title");

			var searchBar = new SearchBar {
				Placeholder = "Search",
				BackgroundColor = Theme.Current.LightBackgroundColor
			};
			searchBar.SetBinding (SearchBar.TextProperty, "SearchValue", BindingMode.TwoWay);
			searchBar.SetBinding (SearchBar.SearchCommandProperty, "SearchKeywordCommand");

			var listView = new ExtendedListView {
				RowHeight = 50,
				SeparatorVisibility = SeparatorVisibility.None,
				ItemTemplate = new DataTemplate (typeof(SimpleListViewCell)),
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			listView.SetBinding (ListView.ItemsSourceProperty, "Model.Items");
			listView.ItemTapped += async (sender, e) => {
				listView.SelectedItem = null;

				var item = (ListItem)e.Item;
				await ((SearchViewModel)BindingContext).PushViewPageAsync (item.Path, item.Title, item.View);
			};

			// Shown once a search has come back without items.
			var noResults = new Label {
				Text = "No results",
				HorizontalOptions = LayoutOptions.Center,
				IsVisible = false
			};
			var noResultsTrigger = new DataTrigger (typeof(Label)) {
				Binding = new Binding ("Model.Items.Count"),
				Value = 0
			};
			noResultsTrigger.Setters.Add (IsVisibleProperty, true);
			noResults.Triggers.Add (noResultsTrigger);

			var grid = new Grid {
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = 0
			};
			grid.Children.Add (listView);
			grid.Children.Add (ViewExtensions.CreateActivityIndicator ("IsBusy"));

			Content = new StackLayout {
				Padding = 0,
				Spacing = 0,
				Children = {
					searchBar,
					noResults,
					grid
				}
			};
		}
	}
}
