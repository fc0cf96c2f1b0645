using Core.Models;
using Core.Views;
using Xamarin.Forms;

namespace Core.Pages
{
	/// <summary>
	/// The signed-in shell: the side menu of a MainViewModel as flyout, the given page as detail.
	/// With includeNavigationContainer the detail is wrapped in a MainNavigationPage that becomes
	/// the App's navigation page, so pages the app pushes land on it.
	/// </summary>
	public class MainPage : FlyoutPage
	{
		public MainPage (Page detail, bool includeNavigationContainer)
		{
			Flyout = CreateMenuPage ();

			if (includeNavigationContainer) {
				var navigationPage = new MainNavigationPage (detail);
				App.Instance.NavigationPage = navigationPage;
				Detail = navigationPage;
			} else {
				Detail = detail;
			}
		}

		Page CreateMenuPage ()
		{
			var title = ViewExtensions.CreateLabel (null, "MenuHeaderModel.Title", "TitleTextStyle", null);
			var subTitle = ViewExtensions.CreateLabel (null, "MenuHeaderModel.SubTitle", "SmallTextStyle", null);
			var temperature = ViewExtensions.CreateLabel (null, "MenuHeaderModel.Temperature", null, null);
			var location = ViewExtensions.CreateLabel (null, "MenuHeaderModel.Location", "SmallTextStyle", null);

			var switchAreaButton = ViewExtensions.CreateButton ("Switch area", null, "SwitchAreaCommand", null, "SecondaryButtonStyle");
			switchAreaButton.SetBinding (IsVisibleProperty, new Binding ("MenuHeaderModel.AllowAreaSelecting") { FallbackValue = false });

			var header = new StackLayout {
				Padding = new Thickness (20, 30, 20, 10),
				Spacing = 2,
				BackgroundColor = Theme.Current.LightBackgroundColor,
				Children = {
					title,
					subTitle,
					new StackLayout {
						Orientation = StackOrientation.Horizontal,
						Spacing = 10,
						Children = {
							temperature,
							location
						}
					},
					switchAreaButton
				}
			};

			var menuList = new ExtendedListView {
				RowHeight = 50,
				SeparatorVisibility = SeparatorVisibility.None,
				ItemTemplate = new DataTemplate (typeof(MenuItemViewCell)),
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			menuList.SetBinding (ListView.ItemsSourceProperty, "MenuItems");
			menuList.ItemTapped += async (sender, e) => {
				// The row is released at once so the same item can be tapped again.
				menuList.SelectedItem = null;

				var item = e.Item as MenuItemModel;

				if (item.Command != null) {
					item.Command.Execute (item.CommandParameter);
				} else if (item.IsWeb) {
					await App.Instance.PushWebPageAsync (item.Path, item.PathTitle);
				} else if (item.IsMyStay) {
					await App.Instance.SetMainPage ();
				} else {
					await App.Instance.PushPageAsync (App.Instance.CreateViewPage (item.Path, item.PathTitle ?? item.Title, null));
				}

				if (item.CloseMenu) {
					IsPresented = false;
				}
			};

			return new ContentPage {
				// A flyout page must have a title.
				Title = "Menu",
				Content = new StackLayout {
					Padding = 0,
					Spacing = 0,
					Children = {
						header,
						menuList
					}
				}
			};
		}

		/// <summary>
		/// Menu row: icon, title and the item's count, with a line under items that ask for a
		/// border.
		/// </summary>
		class MenuItemViewCell : ViewCell
		{
			public MenuItemViewCell ()
			{
				var icon = ViewExtensions.CreateIconLabel (Theme.Current.IconColor, "FontAwesome", null, "Icon", null, 20);
				icon.WidthRequest = 30;
				icon.VerticalOptions = LayoutOptions.Center;
				// Items without an icon source draw their glyph from FontAwesome.
				icon.SetBinding (Label.FontFamilyProperty, new Binding ("IconSource") { TargetNullValue = "FontAwesome" });

				var title = ViewExtensions.CreateLabel (null, "Title", null, null);
				title.VerticalOptions = LayoutOptions.Center;
				title.HorizontalOptions = LayoutOptions.FillAndExpand;

				var count = ViewExtensions.CreateLabel (null, "Count", "SmallTextStyle", null);
				count.VerticalOptions = LayoutOptions.Center;
				count.SetBinding (IsVisibleProperty, "Count", converter: new HasValueConverter ());

				var border = new SeparatorView ();
				border.SetBinding (IsVisibleProperty, "ShowBorder");

				View = new StackLayout {
					Padding = 0,
					Spacing = 0,
					Children = {
						new StackLayout {
							Orientation = StackOrientation.Horizontal,
							Padding = new Thickness (20, 0),
							Spacing = 10,
							VerticalOptions = LayoutOptions.FillAndExpand,
							Children = {
								icon,
								title,
								count
							}
						},
						border
					}
				};
			}
		}
	}
}
