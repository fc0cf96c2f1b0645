// Stand-in for the Xamarin.Forms Android platform services (Xamarin.Forms.Platform.Android): what
// Xamarin.Forms asks of a platform (UI thread, timers, sizes, opening links, files), answered
// without renderers on the headless main thread.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Headless
{
    public class HeadlessPlatformServices : IPlatformServices
    {
        static readonly HttpClient httpClient = new HttpClient();

        public bool IsInvokeRequired { get { return !HeadlessPlatform.MainThread.IsCurrent; } }

        /// <summary>
        /// The theme is always Light here, whatever the device's dark mode setting would give on
        /// Android.
        /// </summary>
        public OSAppTheme RequestedTheme { get { return OSAppTheme.Light; } }

        public string RuntimePlatform { get { return Device.Android; } }

        public void BeginInvokeOnMainThread(Action action)
        {
            HeadlessPlatform.MainThread.Post(action);
        }

        public Ticker CreateTicker()
        {
            return new HeadlessTicker();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            var bytes = MD5.HashData(Encoding.UTF8.GetBytes(input));
            return Convert.ToHexString(bytes).ToLowerInvariant();
        }

        /// <summary>
        /// Android's sizes in scaled pixels.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Medium:
                    return 18;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Body:
                    return 16;
                case NamedSize.Caption:
                    return 12;
                case NamedSize.Header:
                    return 96;
                case NamedSize.Title:
                    return 24;
                case NamedSize.Subtitle:
                    return 16;
                default:
                    return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await httpClient.GetAsync(uri, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync(cancellationToken);
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new IsolatedStorageFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Glad", "IsolatedStorage"));
        }

        public void OpenUriAction(Uri uri)
        {
            // Opening a link only adds a printed line here; the Android platform would start an
            // activity to view the address.
            HeadlessPlatform.Print("opening " + uri);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            HeadlessPlatform.MainThread.StartTimer(interval, callback, false);
        }

        public void QuitApplication()
        {
        }

        /// <summary>
        /// Without native controls a view is measured from its text: a character is 8 wide, a line 20 high.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // Any view other than a Label, Button or Entry, and any empty text, measures as 0 wide
            // and 20 high. Longer text wraps at the width constraint. For example, 25 characters
            // under a constraint of 100 give a width of 100 and Ceiling(200 / 100) = 2 lines, so
            // the size is 100 by 40.
            var text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text ?? string.Empty;
            var width = Math.Min(text.Length * 8d, double.IsPositiveInfinity(widthConstraint) ? text.Length * 8d : widthConstraint);
            var lines = width > 0 ? Math.Ceiling(text.Length * 8d / width) : 1;
            return new SizeRequest(new Size(width, lines * 20));
        }
    }

    /// <summary>
    /// Drives Xamarin.Forms animations: ticks on the main thread every 16 ms while enabled.
    /// </summary>
    public class HeadlessTicker : Ticker
    {
        bool enabled;
        int generation;

        protected override void EnableTimer()
        {
            if (enabled)
                return;
            enabled = true;
            // A timer left from an earlier enable stops at its next tick instead of ticking twice.
            var current = ++generation;
            HeadlessPlatform.MainThread.StartTimer(TimeSpan.FromMilliseconds(16), () =>
            {
                if (!enabled || generation != current)
                    return false;
                SendSignals();
                return true;
            }, true);
        }

        protected override void DisableTimer()
        {
            enabled = false;
        }
    }

    public class HeadlessDeviceInfo : DeviceInfo
    {
        readonly Size screenSize;

        public HeadlessDeviceInfo(Size screenSize)
        {
            this.screenSize = screenSize;
            CurrentOrientation = screenSize.Width > screenSize.Height ? DeviceOrientation.Landscape : DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize { get { return screenSize; } }

        public override Size ScaledScreenSize { get { return screenSize; } }

        /// <summary>
        /// The scaling factor is fixed at 1, so scaled and pixel sizes are both the size given to
        /// Init. On Android they differ by the display density.
        /// </summary>
        public override double ScalingFactor { get { return 1; } }
    }

    /// <summary>
    /// The platform's default text styles (Device.Styles), sized as GetNamedSize gives them.
    /// </summary>
    public class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            resources[Device.Styles.TitleStyleKey] = TextStyle(NamedSize.Title);
            resources[Device.Styles.SubtitleStyleKey] = TextStyle(NamedSize.Subtitle);
            resources[Device.Styles.BodyStyleKey] = TextStyle(NamedSize.Body);
            resources[Device.Styles.CaptionStyleKey] = TextStyle(NamedSize.Caption);
            resources[Device.Styles.ListItemTextStyleKey] = TextStyle(NamedSize.Medium);
            resources[Device.Styles.ListItemDetailTextStyleKey] = TextStyle(NamedSize.Small);
            return resources;
        }

        static Style TextStyle(NamedSize size)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(size, typeof(Label)) });
            return style;
        }
    }

    /// <summary>
    /// The app's private file store, a folder on disk.
    /// </summary>
    public class IsolatedStorageFolder : IIsolatedStorageFile
    {
        readonly string root;

        public IsolatedStorageFolder(string root)
        {
            this.root = root;
            Directory.CreateDirectory(root);
        }

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Path.Combine(root, path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path)
        {
            return Task.FromResult(Directory.Exists(Path.Combine(root, path)));
        }

        public Task<bool> GetFileExistsAsync(string path)
        {
            return Task.FromResult(File.Exists(Path.Combine(root, path)));
        }

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path)
        {
            return Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Path.Combine(root, path))));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
        {
            return Task.FromResult<Stream>(File.Open(Path.Combine(root, path), mode, access));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return Task.FromResult<Stream>(File.Open(Path.Combine(root, path), mode, access, share));
        }
    }
}
