// Stand-in for the Xamarin.Forms Android platform (Forms.Init and the platform's page handling): sets
// up Xamarin.Forms without renderers, keeps the shown pages appearing and platform-enabled as a
// platform would, collects the alerts and action sheets the pages ask for, and tells when
// the app has gone quiet so that the screen can be printed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reactive;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Headless
{
    /// <summary>
    /// A question the device asks on the screen (e.g. the photo picker's file path), answered by the
    /// next input line.
    /// </summary>
    public class LineQuestion
    {
        public LineQuestion(string text)
        {
            Text = text;
            Answer = new TaskCompletionSource<string>();
        }

        public string Text { get; private set; }

        public TaskCompletionSource<string> Answer { get; private set; }
    }

    public static class HeadlessPlatform
    {
        static readonly object subscriber = new object();
        static readonly StringBuilder output = new StringBuilder();
        static readonly List<object> dialogs = new List<object>();
        static List<Page> shownPages = new List<Page>();
        static bool syncing;
        static int httpRequests;
        static long timerBaseline;

        /// <summary>
        /// How long nothing must happen before the app counts as idle.
        /// </summary>
        public static TimeSpan QuietPeriod = TimeSpan.FromMilliseconds(300);

        /// <summary>
        /// Timers started since the last idle point (an awaited Task.Delay, such as ViewPage's 620 ms on
        /// Android) are waited for this long at most, since some stay (each HttpClient's connection pool
        /// keeps one).
        /// </summary>
        public static TimeSpan TimerGrace = TimeSpan.FromMilliseconds(1000);

        public static TimeSpan IdleTimeout = TimeSpan.FromSeconds(15);

        /// <summary>
        /// How long a page whose view model is busy (loading its view on a worker) keeps the screen from
        /// printing; a page that is always busy (the loading page) prints after it.
        /// </summary>
        public static TimeSpan BusyPageGrace = TimeSpan.FromSeconds(8);

        public static MainThread MainThread { get; private set; }

        /// <summary>
        /// What Forms.Init does on a phone: must run before the Application is created. Called again (a
        /// test's next app), it starts afresh on the same main thread.
        /// </summary>
        public static void Init(Size screenSize)
        {
            if (MainThread == null)
            {
                MainThread = new MainThread
                {
                    AfterWork = SyncPages,
                    Crashed = ex =>
                    {
                        Print("crash: " + ex.GetType().Name + ": " + ex.Message);
                        Console.Error.WriteLine(ex);
                    }
                };
                MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, arguments) => AddDialog(arguments));
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, arguments) => AddDialog(arguments));
                DiagnosticListener.AllListeners.Subscribe(Observer.Create<DiagnosticListener>(listener =>
                {
                    if (listener.Name == "HttpHandlerDiagnosticListener")
                        listener.Subscribe(Observer.Create<KeyValuePair<string, object>>(CountHttpRequest), name => name == "System.Net.Http.Request" || name == "System.Net.Http.Response");
                }));
            }
            // A new start of the phone: nothing shown, asked or printed yet, and no timer of the app
            // started before it ticks.
            MainThread.DropAppTimers();
            lock (dialogs)
            {
                dialogs.Clear();
            }
            TakeOutput();
            shownPages = new List<Page>();
            Device.PlatformServices = new HeadlessPlatformServices();
            Device.Info = new HeadlessDeviceInfo(screenSize);
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }

        public static void Invoke(Action action)
        {
            MainThread.Invoke(action);
        }

        public static T Invoke<T>(Func<T> func)
        {
            return MainThread.Invoke(func);
        }

        /// <summary>
        /// A line the device shows (a dial, a share, an opened link...), printed with the next screen.
        /// </summary>
        public static void Print(string line)
        {
            lock (output)
            {
                output.AppendLine(line);
            }
        }

        public static string TakeOutput()
        {
            lock (output)
            {
                var text = output.ToString();
                output.Clear();
                return text;
            }
        }

        public static Task<string> AskLine(string text)
        {
            var question = new LineQuestion(text);
            AddDialog(question);
            return question.Answer.Task;
        }

        /// <summary>
        /// Alerts, action sheets and questions waiting for an answer, oldest first.
        /// </summary>
        public static List<object> PendingDialogs()
        {
            lock (dialogs)
            {
                return dialogs.ToList();
            }
        }

        public static void CloseDialog(object dialog)
        {
            lock (dialogs)
            {
                dialogs.Remove(dialog);
            }
        }

        static void AddDialog(object dialog)
        {
            lock (dialogs)
            {
                dialogs.Add(dialog);
            }
        }

        static void CountHttpRequest(KeyValuePair<string, object> diagnostic)
        {
            // Only the app's requests: a test's own calls to the server are not the app's work.
            if (!MainThread.IsOwnWork)
                return;
            if (diagnostic.Key == "System.Net.Http.Request")
                Interlocked.Increment(ref httpRequests);
            else
                Interlocked.Decrement(ref httpRequests);
        }

        /// <summary>
        /// Waits (off the main thread) until no work is queued or running on the main thread or on its
        /// behalf, no HTTP request of the app is on its way and this has lasted QuietPeriod; false after
        /// IdleTimeout.
        /// </summary>
        public static bool WaitForIdle()
        {
            if (MainThread.IsCurrent)
                throw new InvalidOperationException("WaitForIdle blocks: call it off the main thread.");

            var start = DateTime.UtcNow;
            var quietSince = start;
            var completed = MainThread.Completed;
            while (true)
            {
                Thread.Sleep(20);
                var now = DateTime.UtcNow;
                // Work handed to the thread pool but not yet started (a loaded machine can hold it back
                // past the quiet period) is counted as busy too, and so is a page still loading its view.
                if (MainThread.IsBusy || MainThread.Completed != completed || Volatile.Read(ref httpRequests) > 0 || ThreadPool.PendingWorkItemCount > 0
                    || (now - start < BusyPageGrace && IsShownPageBusy()))
                {
                    quietSince = now;
                    completed = MainThread.Completed;
                }
                else if (now - quietSince >= QuietPeriod && (Timer.ActiveCount <= timerBaseline || now - quietSince >= TimerGrace))
                {
                    timerBaseline = Timer.ActiveCount;
                    return true;
                }
                if (now - start >= IdleTimeout)
                {
                    timerBaseline = Timer.ActiveCount;
                    return false;
                }
            }
        }

        /// <summary>
        /// The pages on screen, outermost first: the top modal (or the main page), then down through
        /// flyout, navigation and tabbed pages to the page the user sees. An open flyout shows its menu
        /// instead of its detail.
        /// </summary>
        public static List<Page> ScreenPages()
        {
            return ShownPages(false);
        }

        static bool IsShownPageBusy()
        {
            var page = shownPages.LastOrDefault();
            // A view page's model is no longer busy once the descriptor is in, but the page still builds
            // the view and (the root page, on Android) waits before placing it.
            return page != null && (page.BindingContext is Core.ViewModel viewModel && viewModel.IsBusy
                || page is Core.Pages.ViewPage viewPage && viewPage.ViewDescriptor != null && viewPage.View?.Parent == null);
        }

        static List<Page> ShownPages(bool withDetailUnderMenu)
        {
            var pages = new List<Page>();
            var root = Application.Current?.MainPage;
            if (root == null)
                return pages;
            var modals = root.Navigation.ModalStack;
            AddShown(modals.Count > 0 ? modals[modals.Count - 1] : root, pages, withDetailUnderMenu);
            return pages;
        }

        static void AddShown(Page page, List<Page> pages, bool withDetailUnderMenu)
        {
            if (page == null)
                return;
            pages.Add(page);
            var flyoutPage = page as FlyoutPage;
            if (flyoutPage != null)
            {
                if (withDetailUnderMenu || !flyoutPage.IsPresented)
                    AddShown(flyoutPage.Detail, pages, withDetailUnderMenu);
                if (flyoutPage.IsPresented)
                    AddShown(flyoutPage.Flyout, pages, withDetailUnderMenu);
            }
            else if (page is IPageContainer<Page>)
            {
                AddShown(((IPageContainer<Page>)page).CurrentPage, pages, withDetailUnderMenu);
            }
        }

        /// <summary>
        /// What a platform does as pages come and go: every page it holds is platform-enabled (so its
        /// alerts are sent), a page leaving the screen gets Disappearing and a page coming on it Appearing.
        /// </summary>
        static void SyncPages()
        {
            if (syncing)
                return;
            syncing = true;
            try
            {
                // Appearing may navigate again, so this repeats until the screen stays the same.
                for (var round = 0; round < 10; round++)
                {
                    var root = Application.Current?.MainPage;
                    if (root != null)
                    {
                        EnablePlatform(root);
                        foreach (var modal in root.Navigation.ModalStack)
                            EnablePlatform(modal);
                    }
                    var current = ShownPages(true);
                    var gone = shownPages.Where(p => !current.Contains(p)).Reverse().ToList();
                    var added = current.Where(p => !shownPages.Contains(p)).ToList();
                    if (gone.Count == 0 && added.Count == 0)
                        break;
                    shownPages = current;
                    foreach (var page in gone)
                        page.SendDisappearing();
                    foreach (var page in added)
                        page.SendAppearing();
                }
            }
            finally
            {
                syncing = false;
            }
        }

        static void EnablePlatform(Page page)
        {
            if (page == null)
                return;
            page.IsPlatformEnabled = true;
            if (page is FlyoutPage)
            {
                EnablePlatform(((FlyoutPage)page).Flyout);
                EnablePlatform(((FlyoutPage)page).Detail);
            }
            else if (page is NavigationPage)
            {
                foreach (var child in ((NavigationPage)page).Navigation.NavigationStack)
                    EnablePlatform(child);
            }
        }
    }
}
