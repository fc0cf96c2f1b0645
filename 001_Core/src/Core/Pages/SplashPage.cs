using Core.Resx;
using Core.ViewModels;
using Xamarin.Forms;

namespace Core.Pages
{
	/// <summary>
	/// Start screen: the brand, Sign in, and Explore unless the build hides it. Showing the page
	/// starts its view model, which may move on to the main page or open sign-in on its own.
	/// </summary>
	public class SplashPage : BasePage
	{
		public SplashPage ()
		{
			NavigationPage.SetHasNavigationBar (this, false);

			var brandLabel = new Label {
				Text = App.Instance.Config.AppIconName,
				FontSize = 32,
				FontAttributes = FontAttributes.Bold,
				TextColor = Theme.Current.SplashTextColor,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};

			var signInButton = ViewExtensions.CreateButton (Strings.SignIn, null, "SignInCommand");

			var exploreButton = ViewExtensions.CreateButton ("Explore", null, "ExploreCommand", null, "SecondaryButtonStyle");
			exploreButton.IsVisible = !App.Instance.Config.HideExplore;

			var indicator = ViewExtensions.CreateActivityIndicator ("IsLoading");

			Content = new StackLayout {
				Padding = 30,
				Spacing = 10,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Children = {
					brandLabel,
					indicator,
					signInButton,
					exploreButton
				}
			};
		}

		protected override async void OnAppearing ()
		{
			base.OnAppearing ();

			await (BindingContext as SplashViewModel).LoadAsync ();
		}
	}
}
