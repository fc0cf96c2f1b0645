// Stand-ins for the phone's own services that the app asks DependencyService for (Core/Services):
// each does the device's part visibly, as a line on the screen ("dialing ...", "sharing ..."), or
// for real where it can (the secure store and the photo picker, in their own files).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Models;
using Core.Services;
using Xamarin.Forms;

namespace Headless
{
    /// <summary>
    /// Register binds fourteen of the app's device interfaces to the classes below through
    /// Xamarin.Forms' DependencyService. Device queries get fixed answers: an en-US culture, not a
    /// simulator, a status bar of zero height, and true for CanSendSMS, IsSupported and
    /// CanSendEmail, while CanOpenUrl only checks for a well-formed absolute URI.
    /// PushService.Receive lets a run hand a push tag to App.Instance.HandlePush as if a
    /// notification had arrived.
    /// </summary>
    public static class DeviceServices
    {
        /// <summary>
        /// What the Android head registers before App.Create.
        /// </summary>
        public static void Register()
        {
            DependencyService.Register<ILocalize, Localize>();
            DependencyService.Register<IDevice, HeadlessDevice>();
            DependencyService.Register<IPushService, PushService>();
            DependencyService.Register<IPhoneService, PhoneService>();
            DependencyService.Register<IShareService, ShareService>();
            DependencyService.Register<IEmailService, EmailService>();
            DependencyService.Register<IAppUrlService, AppUrlService>();
            DependencyService.Register<IExternalMapsService, ExternalMapsService>();
            DependencyService.Register<IAppSettingsService, AppSettingsService>();
            DependencyService.Register<ILoadingService, LoadingService>();
            DependencyService.Register<ISecureStore, SecureStore>();
            DependencyService.Register<ITrackerService, TrackerService>();
            DependencyService.Register<IPhotoPicker, PhotoPicker>();
            DependencyService.Register<ICompressionService, CompressionService>();
        }
    }

    public class Localize : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            return new CultureInfo("en-US");
        }
    }

    public class HeadlessDevice : IDevice
    {
        public bool IsSimulator()
        {
            return false;
        }

        public int GetStatusBarHeight()
        {
            return 0;
        }
    }

    public class PushService : IPushService
    {
        public void Init(string key, string secret)
        {
            HeadlessPlatform.Print("push: initialised");
        }

        public void Register(string alias)
        {
            HeadlessPlatform.Print("push: registered " + alias);
        }

        public void Unregister()
        {
            HeadlessPlatform.Print("push: unregistered");
        }

        /// <summary>
        /// A push notification with this tag arrives while the app runs.
        /// </summary>
        public static void Receive(string tag)
        {
            HeadlessPlatform.Print("push: received " + tag);
            App.Instance.HandlePush(tag, false);
        }
    }

    public class PhoneService : IPhoneService
    {
        public bool CanSendSMS { get { return true; } }

        public void DialNumber(string number)
        {
            HeadlessPlatform.Print("dialing " + number);
        }

        public void SendSMS(string to, string body)
        {
            HeadlessPlatform.Print("sms to " + to + ": " + body);
        }
    }

    public class ShareService : IShareService
    {
        public bool IsSupported { get { return true; } }

        public Task Share(ShareItem item)
        {
            HeadlessPlatform.Print("sharing " + item.Message + " " + item.Url);
            return Task.CompletedTask;
        }
    }

    public class EmailService : IEmailService
    {
        public bool CanSendEmail { get { return true; } }

        public void SendEmail(IEmailMessage email)
        {
            HeadlessPlatform.Print("e-mail to " + string.Join(", ", email.Recipients.Concat(email.RecipientsCc).Concat(email.RecipientsBcc)) + ": " + email.Subject);
        }

        public void SendEmail(string to, string subject, string message)
        {
            HeadlessPlatform.Print("e-mail to " + to + ": " + subject);
        }
    }

    public class AppUrlService : IAppUrlService
    {
        public bool CanOpenUrl(string url)
        {
            return Uri.IsWellFormedUriString(url, UriKind.Absolute);
        }

        public void OpenUrl(string url)
        {
            HeadlessPlatform.Print("opening " + url);
        }
    }

    public class ExternalMapsService : IExternalMapsService
    {
        public void NavigateTo(string name, double latitude, double longitude)
        {
            HeadlessPlatform.Print(string.Format(CultureInfo.InvariantCulture, "opening maps: {0} ({1}, {2})", name, latitude, longitude));
        }
    }

    public class AppSettingsService : IAppSettingsService
    {
        public void Open()
        {
            HeadlessPlatform.Print("opening settings");
        }
    }

    public class LoadingService : ILoadingService
    {
        public void Show(string message = "Loading...")
        {
            HeadlessPlatform.Print("loading: " + message);
        }

        public void Hide()
        {
            HeadlessPlatform.Print("loading done");
        }
    }

    public class TrackerService : ITrackerService
    {
        public void TrackScreen(string screen)
        {
            HeadlessPlatform.Print("track " + screen);
        }

        public void TrackScreen(string screen, Dictionary<string, string> args)
        {
            HeadlessPlatform.Print("track " + screen + " " + string.Join(" ", args.Select(a => a.Key + "=" + a.Value)));
        }
    }

    /// <summary>
    /// The stand-in does not compress: the photo is uploaded as it is.
    /// </summary>
    public class CompressionService : ICompressionService
    {
        public Task<string> CompressImageAsync(string filePath, int quality, int desiredWidth, int desiredHeight)
        {
            return Task.FromResult(filePath);
        }
    }
}
