using System;
using System.Globalization;
using System.Net;
using System.Threading.Tasks;
using Core.Data;
using Core.Models;
using Core.Resx;
using Core.Services;
using Newtonsoft.Json.Linq;
using Refit;
using Xamarin.Forms;

namespace Core.ViewModels
{
	/// <summary>
	/// Sign-in with the e-mail and check-in date of a reservation. The page is shown modally and
	/// closes itself once the guest is signed in.
	/// </summary>
	public class LoginViewModel : ViewModel
	{
		/// <summary>
		/// The terms of service page, on the API's own site.
		/// </summary>
		const string TermsPath = "/terms";

		LoginModel _Model;
		Command _CloseCommand;
		Command _TermsViewCommand;
		Command _LoginCommand;

		public LoginViewModel ()
		{
			Model = new LoginModel ();
		}

		public LoginModel Model {
			get { return _Model; }
			set {
				if (_Model == value)
					return;

				SetProperty (ref _Model, value);
			}
		}

		public Command CloseCommand {
			get { return _CloseCommand ?? (_CloseCommand = new Command (async () => await ExecuteCloseCommand ())); }
		}

		public async Task ExecuteCloseCommand ()
		{
			await Navigation.PopModalAsync ();
		}

		public Command TermsViewCommand {
			get { return _TermsViewCommand ?? (_TermsViewCommand = new Command (async () => await ExecuteTermsViewCommand ())); }
		}

		public async Task ExecuteTermsViewCommand ()
		{
			var termsPage = App.Instance.CreateWebPage (App.Instance.Config.BaseApiUrl.TrimEnd ('/') + TermsPath, Strings.TermsOfService);
			await Navigation.PushAsync (termsPage);
		}

		public Command LoginCommand {
			get { return _LoginCommand ?? (_LoginCommand = new Command (async () => await ExecuteLoginCommand ())); }
		}

		/// <summary>
		/// A refused sign-in (400) shows the server's reason and leaves the form as it is.
		/// </summary>
		public async Task ExecuteLoginCommand ()
		{
			if (!Model.Username.HasValue ()) {
				await DisplayAlert (Strings.SignIn, "Please enter your e-mail address.");
				return;
			}

			if (!Model.TermsChecked) {
				await DisplayAlert (Strings.SignIn, "Please accept the terms of service.");
				return;
			}

			IsBusy = true;

			try {
				var response = await new ApiServiceClient ().Auth (new AuthRequest {
					Username = Model.Username,
					Password = Model.CheckInDate.ToString ("yyyy-MM-dd", CultureInfo.InvariantCulture)
				});

				if (response.MyStay != null && response.MyStay.Alias.HasValue ()) {
					DependencyService.Get<IPushService> ().Register (response.MyStay.Alias);
				}

				await await App.BeginInvokeOnMainThreadAsync (() => Navigation.PopModalAsync ());
				await await App.BeginInvokeOnMainThreadAsync (() => App.Instance.SetMainPage ());
			} catch (ApiException exception) when (exception.StatusCode == HttpStatusCode.BadRequest) {
				// The token endpoint answers {"error": "invalid_grant", "error_description": "..."}.
				var error = JObject.Parse (exception.Content);
				await DisplayAlert (Strings.SignIn, (string)error ["error_description"]);
			} catch (Exception exception) {
				await DisplayAlert (Strings.SignIn, exception.Message);
				HandleException (exception);
			} finally {
				IsBusy = false;
			}
		}
	}
}
