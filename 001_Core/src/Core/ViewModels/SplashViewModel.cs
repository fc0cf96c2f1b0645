/*
 * Chooses what follows the splash screen: going straight to the main page, opening sign-in, or
 * starting an anonymous explore session. LoadAsync runs once per instance. Authenticated users go
 * to the main page; otherwise the ShowLogin and ShowExplore flags pick the next step, with
 * ShowLogin checked first. IsLoading starts true for authenticated users and is raised and lowered
 * around the sign-in and explore steps.
 */
using System.Threading.Tasks;
using Core.Data;
using Core.Models;
using Core.Pages;
using Xamarin.Forms;
using static Xamarin.Insights;

namespace Core.ViewModels
{
    public class SplashViewModel : ViewModel
    {
        private bool _ShowLogin;
        private bool _ShowExplore;
        private bool _IsLoading;
        private Command _SignInCommand;
        private Command _ExploreCommand;

        public SplashViewModel ()
        {
            // Starts in the loading state only when a user is already authenticated, since
            // LoadAsync then moves straight to the main page without offering sign-in or explore.
            IsLoading = IdentityContext.Current.IsAuthenticated;
        }

        public async Task LoadAsync ()
        {
            // IsLoaded is set before any await, so a second call made while the first is still
            // navigating also returns early.
            if (IsLoaded)
                return;

            IsLoaded = true;

            if (IdentityContext.Current.IsAuthenticated)
            {
                await App.Instance.SetMainPage ();
            }
            else
            {
                IsBusy = false;

                // If both flags are true, only sign-in runs; if neither is set, nothing is opened
                // and the splash waits for its commands.
                if (ShowLogin)
                {
                    await ExecuteSignInCommand ();
                }
                else if (ShowExplore)
                {
                    await ExecuteExploreCommand ();
                }
            }
        }

        public bool ShowLogin
        {
            get { return _ShowLogin; }
            set
            {
                if (_ShowLogin == value)
                    return;

                SetProperty (ref _ShowLogin, value);
            }
        }

        public bool ShowExplore
        {
            get { return  _ShowExplore; }
            set
            {
                if (_ShowExplore == value)
                    return;

                SetProperty (ref _ShowExplore, value);
            }
        }

        public bool IsLoading
        {
            get { return _IsLoading; }
            set
            {
                if (_IsLoading == value)
                    return;

                SetProperty (ref _IsLoading, value);
            }
        }

		public Command SignInCommand
		{
			get
			{
				// The command is created on first read and cached, so later reads of the property
				// return the same Command instance.
				return _SignInCommand ?? (_SignInCommand = new Command (async () => await ExecuteSignInCommand ()));
			}
		}

		public async Task ExecuteSignInCommand ()
		{
			IsLoading = true;
			var loginPage = ViewFactory.CreatePage<LoginViewModel> ();
			var navigationPage = new MainNavigationPage (loginPage);

			// The await completes once the modal has been pushed, not when it is closed, so
			// IsLoading drops back while the login page is still on screen.
			await Navigation.PushModalAsync (navigationPage, true);

			IsLoading = false;
		}

		public Command ExploreCommand
        {
            get
            {
                return _ExploreCommand ?? (_ExploreCommand = new Command (async () => await ExecuteExploreCommand ()));
            }
        }

        public async Task ExecuteExploreCommand ()
        {
            IsLoading = true;

            try
            {
                bool isConnected = await ApiServiceClient.IsConnected ();

                if (isConnected)
                {
                    var client = new ApiServiceClient ();
                    var areas = await client.GetAreas ();

                    // More than one area means the user must choose, so the list is stored in the
                    // identity context and the area selector is pushed. For example, 3 areas lead
                    // to the selector, while a single area skips it and is explored directly.
                    if (areas != null && areas.Count > 1)
                    {
                        var myAreas = new Glad.Api.Models.MyAreas ()
                        {
                            Areas = areas
                        };

                        IdentityContext.Current.SetMyAreas (myAreas);

                        var areaPage = ViewFactory.CreatePage<AreaSelectorViewModel> (
                                               includeNavigationContainer: true,
                                               modal: false);
                        await Navigation.PushAsync (areaPage, true);
                    }
                    else
                    {
                        var areaUuid = areas[0].UUID;

                        // Get explore session
                        var uuid = areaUuid.ToString ();
                        // The explore session is requested with the area's UUID string sent as the
                        // username. Only a non-null session leads on to the main page; otherwise
                        // the splash stays.
                        var session = await client.Explore (new AuthRequest () 
                        { 
                            Username = uuid
                        });

                        if (session != null)
                        {
                            // Sets the main page
                            await App.Instance.SetMainPage ();
                        }
                    }
                }
                else
                {
                    // Show offline alert
                    await DisplayNoNetworkAlert ();
                }
            }
            catch (System.Exception ex)
            {
                // Failures are logged and not rethrown, so execution continues below and IsLoading
                // is cleared after both success and error.
                Logger.Error (ex, Severity.Error);
            }

            IsLoading = false;
        }
    }
}
