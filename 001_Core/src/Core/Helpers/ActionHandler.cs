/*
 * Runs a server-described action by switching on its Type string, then logs a screen hit under
 * "/actions/" plus that type and sends the action's analytics data. Most branches cast the action
 * to its concrete subclass and queue the work on the UI thread with
 * Device.BeginInvokeOnMainThread, so HandleAction returns before dialogs, navigation or network
 * calls finish. Only url-action, view-root-action and change-reservation are awaited. The platform
 * services it uses are resolved through DependencyService and shared by all calls.
 */
using System;
using System.Net.Http;
using Glad.Api.Models;
using Glad.Api.Models.Actions;
using Core.Data;
using Core.Services;
using Core.Models;
using Core.Plugins;
using Xamarin.Forms;
using System.Threading.Tasks;
using Core.Resx;
using Plugin.Contacts;
using Plugin.Contacts.Abstractions;
using Plugin.Connectivity;
using Core.Push;
using Xamarin;
using Plugin.ExternalMaps.Abstractions;
using Plugin.ExternalMaps;

namespace Core.Helpers
{
    public class ActionHandler
    {
        /// <summary>
        /// Lazy defers the DependencyService lookup until the first action that needs the service,
        /// not type initialization; later calls reuse the same instance.
        /// </summary>
        private static readonly Lazy<IPhoneService> phoneService = new Lazy<IPhoneService> (() => DependencyService.Get<IPhoneService> ());
        private static readonly Lazy<IShareService> shareService = new Lazy<IShareService> (() => DependencyService.Get<IShareService> ());
        private static readonly Lazy<ITrackerService> tracker = new Lazy<ITrackerService> (() => DependencyService.Get<ITrackerService> ());

        /// <summary>
        /// Only favorite-action reads button and parentPath, so callers must supply button for that
        /// type; viewModel is used by the map, view and change-reservation branches.
        /// </summary>
        public static async Task HandleAction (BaseAction action, ViewModel viewModel, Button button = null, string parentPath = null)
        {
            // A brief pause prevents the app from feeling "sticky" if the callee freezes up as a result of invoking the action.
            // This needs to run at the beginning of the method as opposed to the end so we don't risk the callee never being invoked
            // due to a Task.Delay cancellation.
            if (action.Type != "change-reservation")
                await Task.Delay (0);
        
            // Each case casts with "as", so the Type string must match the concrete subclass or
            // the cast yields null. Unmatched types skip the switch and are still tracked below.
            switch (action.Type) {
            case "call-action":
                Device.BeginInvokeOnMainThread(async () => {
                    var callAction = action as CallAction;
                    var answer = await App.Instance.MainPage.DisplayAlert(string.Empty, string.Format(Strings.Call, callAction.PhoneNumber), Strings.Ok, Strings.Cancel);
                    // DisplayAlert returns true only for the accept button, so the number is
                    // dialed only after the user confirms.
                    if (answer)
                    {
                        phoneService.Value.DialNumber(callAction.PhoneNumber);
                    }
                });
                break;

            case "email-action":
                var email = action as EmailAction;

                Device.BeginInvokeOnMainThread(() => {
                    if (CrossEmail.Current.CanSendEmail)
                    {
                        // A null recipient becomes an empty string, and the contents are always
                        // sent as HTML.
                        CrossEmail.Current.SendEmail(new EmailMessage(email.To ?? string.Empty, email.Subject, email.Contents) { IsHtml = true });
                    }
                });
                break;

            case "external-map-action":
                var externalMapAction = action as ExternalMapAction;

                Device.BeginInvokeOnMainThread(() => {
                    // The first delegate runs on iOS through the injected service, and the second
                    // runs on Android with driving directions. The null delegates mean other
                    // platforms do nothing. The point's own title is used when present, else the
                    // action title.
                    Device.OnPlatform(() => {
                        var service = DependencyService.Get<IExternalMapsService>();
                        service.NavigateTo(externalMapAction.Point.Title ?? externalMapAction.Title, externalMapAction.Point.Lat, externalMapAction.Point.Lng);
                    }, () => {
                        CrossExternalMaps.Current.NavigateTo(externalMapAction.Point.Title ?? externalMapAction.Title, externalMapAction.Point.Lat, externalMapAction.Point.Lng, NavigationType.Driving);
                    }, null, null);
                });
                break;

            // obsolete
            case "invite-action":
                // Kept as a no-op so the type is still tracked rather than treated as unknown.
                break;

            case "map-action":
                var mapAction = action as MapAction;

                Device.BeginInvokeOnMainThread(async () =>
                {
                    // The order sets precedence: the empty-map notice wins, then filtered points,
                    // then all points. If both arrays are null or empty and no notice is flagged,
                    // nothing is shown.
                    if (mapAction.ShowEmptyMapNotice)
                    {
                        await App.Instance.MainPage.DisplayAlert(Strings.PleaseRead, Strings.MapErrorNoPointsToDisplay, Strings.Ok);
                    }
                    else if (mapAction.FilteredPoints != null && mapAction.FilteredPoints.Length > 0)
                    {
                        await viewModel.PushViewPageAsync (string.Empty, mapAction.PathTitle ?? mapAction.Title, new MapViewDescriptor { Points = mapAction.FilteredPoints, MapZoomLevel = mapAction.MapZoomLevel });
                    }
                    else if (mapAction.Points != null && mapAction.Points.Length > 0)
                    {
                        await viewModel.PushViewPageAsync (string.Empty, mapAction.PathTitle ?? mapAction.Title, new MapViewDescriptor { Points = mapAction.Points, MapZoomLevel = mapAction.MapZoomLevel });
                    }
                });
                break;

            case "share-action":
                var shareAction = action as ShareAction;

                // Support is checked on the calling thread before queuing, so unsupported devices
                // queue nothing.
                if (shareService.Value.IsSupported)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            await shareService.Value.Share(new ShareItem { Message = shareAction.Message, Url = shareAction.Url });
                        }
                        catch (Exception ex)
                        {
                            // Catching here keeps a share failure inside the queued callback,
                            // where no caller awaits it, and records it through the logger.
                            Logger.Error(ex, Insights.Severity.Error);
                        }
                    });
                }
                break;

            case "sms-action":
                Device.BeginInvokeOnMainThread(() => {
                    if (phoneService.Value.CanSendSMS)
                    {
                        var smsAction = action as SmsAction;
                        phoneService.Value.SendSMS(smsAction.To, smsAction.Contents);
                    }
                });
                break;

            case "url-action":
                var urlAction = action as ViewUrlAction;

                // Awaited directly, so HandleAction waits for the web page push before tracking.
                await App.Instance.PushWebPageAsync (urlAction.Url, urlAction.PathTitle ?? urlAction.Title);

                break;

            case "view-action":
                var viewAction = action as ViewAction;

                Device.BeginInvokeOnMainThread(async () =>
                {
                    await viewModel.PushViewPageAsync (viewAction.Path, viewAction.PathTitle ?? viewAction.Title, viewAction.View);
                });
                break;

            case "view-root-action":
                await App.Instance.SetMainPage();
                break;

            case "favorite-action":
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var favoriteAction = action as FavoriteAction;

                    // The stay is loaded before the connectivity check because its
                    // "favorites_view" resource path is needed to drop that cached view
                    // afterwards.
                    var myStay = await IdentityContext.Current.GetMyStay(false);
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        // The button stays disabled during the request so repeated taps cannot
                        // send overlapping favorite toggles.
                        button.IsEnabled = false;

                        var service = new ApiServiceClient();
                        var favoriteFields = await service.Favorite (favoriteAction.Path);

                        // The button label comes from the server response, upper-cased, so it
                        // reflects the new favorited state.
                        button.Text = favoriteFields.ButtonTitle.ToSafeUpper();
                        button.IsEnabled = true;

                        var adornmentManager = new AdornmentManager();
                        // The "favorite" adornment count moves by one in the direction of the
                        // returned state, e.g. 3 becomes 4 after favoriting.
                        if (favoriteFields.IsFavorited)
                            adornmentManager.Increment ("favorite", 1);
                        else
                            adornmentManager.Decrement ("favorite", 1);

                        // Dropping these cached views makes the parent page and the favorites list
                        // reload with the changed state.
                        if (parentPath.HasValue()) service.RemoveCachedView (parentPath);
                        service.RemoveCachedView (myStay.GetPathResource ("favorites_view"));
                    }
                    else
                    {
                        await App.Instance.DisplayNoNetworkAlert ();
                    }
                });
                break;

            case "change-reservation":
                // Unlike the other UI-thread branches, this is awaited, so HandleAction waits
                // until the reservation switch completes; this type also skips the initial delay.
                await App.BeginInvokeOnMainThreadAsync<Task>(async () =>
                {
                    var changeReservationAction = action as ChangeReservationAction;

                    if (CrossConnectivity.Current.IsConnected)
                    {
                        var service = new ApiServiceClient();
                        // The guest UUID is sent as the username and the vacation UUID as the
                        // password.
                        var authResponse = await service.ChangeReservation( new ChangeReservationAuthRequest {
                            Username = changeReservationAction.GuestUUID.ToString(),
                            Password = changeReservationAction.MyVacationUUID.ToString()
                        });

                        if (authResponse != null)
                        {
                            // Push registration needs a non-empty stay alias and is skipped on
                            // simulators.
                            if (!App.Instance.Device.IsSimulator() && authResponse.MyStay != null && authResponse.MyStay.Alias.HasValue()){
                                CrossPushNotification.Current.Register (authResponse.MyStay.Alias);
                            }
                            viewModel.IsBusy = false;
                            // Rebuilding the main page loads the app for the newly authenticated
                            // reservation.
                            await App.Instance.SetMainPage();
                        }
                    }
                    else
                    {
                        viewModel.IsBusy = false;
                        await App.Instance.DisplayNoNetworkAlert ();
                    }
                });
                break;
            }

            // tracking
            tracker.Value.TrackScreen ("/actions/" + action.Type);
            AnalyticsHelper.Track (action.Track);
        }
    }
}
