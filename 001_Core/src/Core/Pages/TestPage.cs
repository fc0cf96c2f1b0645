/*
 * Builds a page whose buttons and toolbar item run commands on its binding context, which is
 * expected to be a TestViewModel. One more button calls the API client's MyStay directly and shows
 * the result as JSON. Each time the page appears, it adds a search bar and a refreshable list
 * (only once), then awaits the view model's LoadAsync to fill Items.
 */
using System;
using System.Linq;
using Refit;
using Splat;
using Xamarin.Forms;

using Glad.Api.Models;

using Core.Data;
using Core.Models;
using Core.ViewModels;
using Core.Views;
using Core.Mvvm;
using Newtonsoft.Json;

namespace Core.Pages
{
	public class TestPage : BasePage
	{
		public TestPage()
		{
			Title = Core.Resx.Strings.Favorites;
			
			var menuItem = new ToolbarItem { Text = Core.Resx.Strings.Logout };
			menuItem.SetBinding (Xamarin.Forms.MenuItem.CommandProperty, "MenuCommand");
			ToolbarItems.Add (menuItem);
			
			// Resolved once from the Splat locator and captured by the My Stay handler below.
			var service = Locator.Current.GetService<IApiServiceClient> ();
			
			var button = new Button {
			    Text = "Auth"
			};
			button.SetBinding (Button.CommandProperty, "LoginCommand");
			
			var goHome = new Button {
			    Text = "Guest Home"
			};
			goHome.SetBinding (Button.CommandProperty, "ViewCommand");
			// Passed as the string path to ViewCommand, which pushes a page for that view path.
			goHome.CommandParameter = "/views/guest/home";
			
			var loadStayBtn = new Button {
			    Text = "My Stay", Style = GetStyle("SecondaryButtonStyle")
			};
			loadStayBtn.Clicked += async delegate {
			    try { 
                    var myStay = await service.MyStay();
                    // The response is serialized to JSON so any model shape can be shown in a
                    // plain alert.
                    await DisplayAlert("result", JsonConvert.SerializeObject(myStay), "OK");
                } catch (ApiException exception) {
                    await DisplayAlert("error", exception.ToString(), "OK");
                }
			};
			
			var container = new StackLayout {
			    Children = { button, goHome, loadStayBtn }
			};
			
			container.Padding = new Thickness (0);
			
			Content = container;
		}
		
		protected override async void OnAppearing()
		{
		    base.OnAppearing ();
		    
		    // Content was set to a StackLayout in the constructor, so this cast holds unless
		    // Content is replaced.
		    var container = Content as StackLayout;
		    
		    var searchBar = new SearchBar {
		        Placeholder = "Search",
		        BackgroundColor = Theme.Current.LightBackgroundColor
		    };
		    
		    var list = new ExtendedListView {
                RowHeight = 72,
                VerticalOptions = LayoutOptions.Fill,
                HasUnevenRows = false,
                SeparatorVisibility = SeparatorVisibility.Default,
                SeparatorColor = Theme.Current.BorderColor,
                IsPullToRefreshEnabled = true,
                SeparatorIndent = 72,
                ItemTemplate = new DataTemplate(typeof(ImageListViewCell)),
                BackgroundColor = Color.White
            };

            list.SetBinding (ListView.ItemsSourceProperty, "Items");
            list.SetBinding (ListView.SelectedItemProperty, "SelectedItem", BindingMode.TwoWay);
            list.SetBinding (ListView.RefreshCommandProperty, "RefreshCommand");
            list.SetBinding (ListView.IsRefreshingProperty, "IsRefreshing");
            // Binding the header to "." makes it the list's own binding context, so the header
            // template's Filter.HasItems binding resolves on the view model's Filter.
            list.SetBinding (ListView.HeaderProperty, new Binding("."));
            list.HeaderTemplate = new DataTemplate(() => {
                var filter = new FilterPicker();
                
                var stackLayout = new StackLayout {
                    Padding = 10
                };
                stackLayout.SetBinding (StackLayout.IsVisibleProperty, "Filter.HasItems");
                
                stackLayout.Children.Add (filter);                
                return stackLayout;
            });
            
            // The search bar and list are added at the first appearance only.
            if (!container.Children.OfType<SearchBar>().Any()) {
                container.Children.Add (searchBar);
                container.Children.Add (list);
            }

            // BindingContext must be a TestViewModel. LoadAsync runs on every appearance, so Items
            // is reloaded each time.
            await (BindingContext as TestViewModel).LoadAsync ();
		}
	}
}
