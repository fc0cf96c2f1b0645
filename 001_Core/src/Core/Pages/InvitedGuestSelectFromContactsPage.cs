/*
 * Shows the device contacts as an alphabetically grouped, searchable list for picking a guest. The
 * search bar and the list bind to SearchText, Contacts and SelectedItem on the binding context,
 * which must be an InvitedGuestsSelectFromContactsViewModel. The page asks that view model to load
 * each time it appears.
 */
using Core.ViewModels;
using Xamarin.Forms;
using Plugin.Contacts.Abstractions;

namespace Core.Pages
{
    public class InvitedGuestSelectFromContactsPage : ContentPage
    {
        SearchBar searchBar;

        public InvitedGuestSelectFromContactsPage()
        {
            searchBar = new SearchBar
            {
                Placeholder = "Search",
                BackgroundColor = Theme.Current.LightBackgroundColor
            };
            // Each keystroke updates SearchText, which makes the view model filter the contacts
            // and regroup them.
            searchBar.SetBinding(SearchBar.TextProperty, "SearchText");

            // Rows are a fixed 44 high, the same as the cell's HeightRequest, and each group
            // header shows the group's Title.
            var listView = new Views.ExtendedListView
            {
                HasUnevenRows = false,
                RowHeight = 44,
                BackgroundColor = Color.White,
                SeparatorVisibility = SeparatorVisibility.Default,
                SeparatorColor = Theme.Current.BorderColor,
                ItemTemplate = new DataTemplate(() => {
                    return new Views.InvitedGuestSelectFromContactsViewCell();
                }),
                IsPullToRefreshEnabled = false,
                IsGroupingEnabled = true,
                AllowSelection = true,
                GroupDisplayBinding = new Binding("Title"),
                GroupHeaderTemplate = new DataTemplate(typeof(Views.GroupHeaderViewCell)),
                Footer = new ContentView()
            };
            listView.SetBinding(ListView.ItemsSourceProperty, "Contacts");
            // The selection is written back to the view model's SelectedItem.
            listView.SetBinding(ListView.SelectedItemProperty, "SelectedItem");

            Content = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = 0,
                Children =
				{
					new StackLayout
					{
						Spacing = 0,
						Padding = 0,
						VerticalOptions = LayoutOptions.FillAndExpand,
						Children = 
						{
							searchBar,
							listView
						}
					}
				}
            };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, so coming back to this page reloads the contacts and
            // goes through the permission request in LoadAsync again.
            await (BindingContext as InvitedGuestsSelectFromContactsViewModel).LoadAsync();
        }
    }
}
