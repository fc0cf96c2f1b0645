/*
 * Centres an indicator and a Message label that are both driven by IsBusy. The context must be a
 * LoadingViewModel: ViewActivating is called after the base appearing logic, and ViewDeactivating
 * before the base disappearing logic.
 */
using Core.ViewModels;
using Xamarin.Forms;

namespace Core.Pages
{
	/// <summary>
	/// A page that only says the app is loading, busy while it is shown.
	/// </summary>
	public class LoadingPage : BasePage
	{
		public LoadingPage ()
		{
			var indicator = ViewExtensions.CreateActivityIndicator ("IsBusy");

			var label = ViewExtensions.CreateLabel (null, "Message", null, null);
			label.HorizontalOptions = LayoutOptions.Center;
			// The message hides whenever IsBusy is false.
			label.SetBinding (IsVisibleProperty, "IsBusy");

			Content = new StackLayout {
				Spacing = 10,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Children = {
					indicator,
					label
				}
			};
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			(BindingContext as LoadingViewModel).ViewActivating ();
		}

		protected override void OnDisappearing ()
		{
			(BindingContext as LoadingViewModel).ViewDeactivating ();
			// Deactivation runs before the base call, the reverse of OnAppearing, so the view
			// model stops before the page finishes leaving.
			base.OnDisappearing ();
		}
	}
}
