using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Akavache;
using Core;
using Headless;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xunit;

namespace Core.Tests
{
    /// <summary>
    /// The API stand-in on loopback and the headless phone, shared by every test: the app is started on
    /// them as Program starts it, and driven through the stand-in screen's commands.
    /// </summary>
    public class AppFixture : IDisposable
    {
        static readonly Size ScreenSize = new Size(360, 640);

        Process server;

        public string Url { get; private set; }

        public string DataHome { get; private set; }

        public AppFixture()
        {
            DataHome = Path.Combine(Path.GetTempPath(), "glad-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Environment.SetEnvironmentVariable("GLAD_API_URL", Url);

            StartServer();
        }

        /// <summary>
        /// A restarted stand-in forgets every token it issued.
        /// </summary>
        public void RestartServer(string arguments = "")
        {
            StopServer();
            StartServer(arguments);
        }

        /// <summary>
        /// Starts the app as Program does. A clean start is a new phone: no cache, no kept identity, online.
        /// The app started before is quit first, as the screen's quit does, so that its unsent events go
        /// to the cache and not on to this app.
        /// </summary>
        public Screen Start(bool clean = true, string tag = null, string page = null)
        {
            if (Application.Current != null)
                HeadlessPlatform.Invoke(() => Application.Current.SendSleep());
            HeadlessPlatform.Init(ScreenSize);
            DeviceServices.Register();
            if (clean)
            {
                HeadlessPlatform.Invoke(() =>
                {
                    BlobCache.ApplicationName = "Glad";
                    BlobCache.LocalMachine.InvalidateAll();
                });
                if (File.Exists(SecureStore.FilePath))
                    File.Delete(SecureStore.FilePath);
            }
            CrossConnectivity.Current.IsConnected = true;
            HeadlessPlatform.Invoke(() =>
            {
                var app = App.Create(new Glad.Config(), ScreenSize, tag);
                if (page != null)
                    Glad.Program.ShowPage(app, page);
                app.SendStart();
            });
            var screen = new Screen();
            screen.Execute(string.Empty);
            return screen;
        }

        /// <summary>
        /// Signs in from the splash with a reservation of the stand-in's data.
        /// </summary>
        public string SignIn(Screen screen, string email = "tom.weller@example.com", string checkIn = "2025-08-02")
        {
            Tap(screen, "button: Sign in");
            Type(screen, "entry (Email address)", email);
            screen.Execute("pick " + Number(screen.Render(), "date:") + " " + checkIn);
            Tap(screen, "switch: off");
            return Tap(screen, "button: Sign in");
        }

        public string Tap(Screen screen, string element)
        {
            return screen.Execute("tap " + Number(screen.Render(), element));
        }

        public string Type(Screen screen, string element, string text)
        {
            return screen.Execute("type " + Number(screen.Render(), element) + " " + text);
        }

        /// <summary>
        /// The page once it shows the text: a page loads its view on a worker, which a busy machine can
        /// keep past the screen's quiet period, so the screen is waited on a few times more.
        /// </summary>
        public static string WaitFor(Screen screen, string expected)
        {
            var page = screen.Render();
            for (var attempt = 0; attempt < 10 && !page.Contains(expected); attempt++)
                page = screen.Execute(string.Empty);
            return page;
        }

        /// <summary>
        /// The count on the menu's Favorites row.
        /// </summary>
        public static int Favorites(string menu)
        {
            var line = menu.Split('\n').Last(l => l.Contains("row: Favorites |"));
            return int.Parse(line.Substring(line.LastIndexOf('|') + 1).Trim());
        }

        /// <summary>
        /// The number the screen gives the first element whose line contains the text.
        /// </summary>
        public static int Number(string page, string element)
        {
            var line = page.Split('\n').First(l => l.Contains(element) && l.TrimStart().StartsWith("["));
            var text = line.TrimStart();
            return int.Parse(text.Substring(1, text.IndexOf(']') - 1));
        }

        void StartServer(string arguments = "")
        {
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Glad.slnx")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            var configuration = AppContext.BaseDirectory.Contains("/Release/") ? "Release" : "Debug";
            var directory = Path.Combine(root, "stubs", "Api", "bin", configuration, "net10.0");
            server = Process.Start(new ProcessStartInfo("dotnet", "Api.dll --urls " + Url + arguments)
            {
                WorkingDirectory = directory,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            server.OutputDataReceived += (sender, e) => { };
            server.ErrorDataReceived += (sender, e) => { };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();

            var uri = new Uri(Url);
            for (var attempt = 0; attempt < 300; attempt++)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(uri.Host, uri.Port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("the API stand-in did not start at " + Url);
        }

        public void StopServer()
        {
            if (server != null && !server.HasExited)
            {
                server.Kill(true);
                server.WaitForExit();
            }
        }

        public void Dispose()
        {
            StopServer();
            Directory.Delete(DataHome, true);
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
