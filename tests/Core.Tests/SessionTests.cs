/*
 * Follows the session through its life: signing out through a confirmation sheet, signing in from
 * explore mode, being logged out when the server loses the session, deep links to the login page,
 * unsent analytics events kept across sleep and resume, and the stay and screens served from cache
 * when offline or when the server is down. Besides reading the screen, the tests check state
 * directly in IdentityContext and in Akavache's local BlobCache. They restart or stop the server
 * through the fixture.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Akavache;
using Glad.Api.Models;
using Xunit;

namespace Core.Tests
{
    [Collection("app")]
    public class SessionTests
    {
        readonly AppFixture fixture;

        public SessionTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SignOut_FromTheMenu_AsksFirst_CancelKeepsTheStay_SignOutOpensSignIn()
        {
            var screen = fixture.Start();
            fixture.SignIn(screen);
            screen.Execute("menu");

            // The sheet lists its two answers, and the test gives each answer in turn.
            Assert.Contains("sheet: Are you sure you want to sign out? (answer Sign out or Cancel)", fixture.Tap(screen, "row: Sign Out"));
            var cancelled = screen.Execute("answer Cancel");
            Assert.Contains("Tom Weller", cancelled);
            Assert.DoesNotContain("push: unregistered", cancelled);

            fixture.Tap(screen, "row: Sign Out");
            var signedOut = screen.Execute("answer Sign out");

            Assert.Contains("push: unregistered", signedOut);
            Assert.Contains("== Sign in == (modal)", signedOut);
            // A start with clean: false shows the splash again, so signing out cleared the stored
            // session.
            Assert.Contains("button: Explore", fixture.Start(clean: false).Render());
        }

        [Fact]
        public void SignIn_FromTheMenuInExploreMode_OpensTheLoginPage_AndExploreIsKeptAcrossARestart()
        {
            var screen = fixture.Start();
            fixture.Tap(screen, "button: Explore");
            fixture.Tap(screen, "row: North Shore");

            // The app restarts with its data kept, and explore mode is still on. The menu
            // therefore offers Please Sign In, and tapping it opens login with no sign-out sheet.
            screen = fixture.Start(clean: false);
            screen.Execute("menu");
            var page = fixture.Tap(screen, "row: Please Sign In");

            Assert.Contains("== Sign in == (modal)", page);
            Assert.DoesNotContain("sheet:", page);
        }

        [Fact]
        public void ExpiredSession_LogsOutToTheSplash_ButWhileAsleepKeepsThePage()
        {
            var screen = fixture.Start();
            fixture.SignIn(screen);
            // The server is restarted under the signed-in session, so the next refresh is rejected
            // and the app logs out to the splash.
            fixture.RestartServer();

            var refreshed = screen.Execute("refresh");

            Assert.Contains("push: unregistered", refreshed);
            Assert.Contains("button: Explore", refreshed);

            screen = fixture.Start();
            fixture.SignIn(screen);
            fixture.RestartServer();
            // While the app is asleep, push registration is still dropped, but the page stays on
            // My Stay and is still there after resume.
            screen.Execute("sleep");
            var asleep = screen.Execute("refresh");

            Assert.Contains("push: unregistered", asleep);
            Assert.Contains("== My Stay ==", asleep);
            Assert.Contains("== My Stay ==", screen.Execute("resume"));
        }

        [Fact]
        public void DeepLink_ToLogin_FillsTheLoginPageOncePerForegroundSession_ButNotForASignedInGuest()
        {
            var screen = fixture.Start();

            // A link without path=login opens no modal.
            Assert.DoesNotContain("(modal)", screen.Execute("link email=anna.berg@example.com"));
            var linked = screen.Execute("link path=login email=anna.berg@example.com checkin=2025-07-14");
            Assert.Contains("entry (Email address): anna.berg@example.com", linked);
            Assert.Contains("date: 2025-07-14", linked);

            // After back, a second login link in the same foreground session is ignored. Only
            // after sleep and resume does the same link fill the page again.
            screen.Execute("back");
            Assert.DoesNotContain("(modal)", screen.Execute("link path=login email=tom.weller@example.com checkin=2025-08-02"));
            screen.Execute("sleep");
            screen.Execute("resume");
            Assert.Contains("entry (Email address): tom.weller@example.com", screen.Execute("link path=login email=tom.weller@example.com checkin=2025-08-02"));

            screen = fixture.Start();
            fixture.Tap(screen, "button: Explore");
            fixture.Tap(screen, "row: North Shore");
            // In explore mode the link still opens login, filled with the link's values.
            Assert.Contains("entry (Email address): anna.berg@example.com", screen.Execute("link path=login email=anna.berg@example.com checkin=2025-07-14"));

            screen = fixture.Start();
            fixture.SignIn(screen);
            // A guest who is signed in stays on My Stay and no modal opens.
            var signedIn = screen.Execute("link path=login email=anna.berg@example.com checkin=2025-07-14");
            Assert.Contains("== My Stay ==", signedIn);
            Assert.DoesNotContain("(modal)", signedIn);
        }

        [Fact]
        public void SleepAndResume_StoreTheUnsentEvents_ThenRestoreThemOnce_AndRefreshTheStay()
        {
            var screen = fixture.Start();
            fixture.SignIn(screen);
            // Tapping CALL US and then cancelling records a glad_call event that has not been
            // sent.
            fixture.Tap(screen, "button: CALL US");
            screen.Execute("answer Cancel");
            // Kept so it can be compared by reference after resume, which must replace the stay.
            var stay = IdentityContext.Current.MyStay;

            screen.Execute("sleep");
            // Sleep writes the pending events under the "analytics" key.
            var stored = StoredEvents();
            Assert.Contains(stored, e => e.ActionTag == "glad_call");

            screen.Execute("resume");
            Assert.NotSame(stay, IdentityContext.Current.MyStay);
            // Resume restores the events and removes the key, so StoredEvents returns null.
            Assert.Null(StoredEvents());
            // A second resume finds nothing cached and adds nothing.
            screen.Execute("resume");

            screen.Execute("sleep");
            // After the second sleep the stored count equals the first one, so the restored events
            // were stored once, not twice.
            Assert.Equal(stored.Count, StoredEvents().Count);
            screen.Execute("resume");
        }

        [Fact]
        public void Offline_TheStayAndVisitedScreensComeFromTheCache_OnlineAgainTheyRefresh()
        {
            var screen = fixture.Start();
            fixture.SignIn(screen);
            var favorites = AppFixture.Favorites(screen.Execute("menu"));
            screen.Execute("back");
            // This is the line under the Lakeside Grill row, which is that row's favourite button
            // as rendered.
            var button = Below(screen.Render(), "row: Lakeside Grill");
            // The server's favourites change after the stay and the screens were cached (as from the
            // guest's other phone: a tap here would drop the stay's cached copy).
            new Core.Data.ApiServiceClient().Favorite("api/guest/favorites/toggle/lakeside-grill").Wait();
            // Opening the grill while online caches its screen for the offline part below.
            fixture.Tap(screen, "row: Lakeside Grill");
            screen.Execute("back");

            // While offline, the grill screen, the refreshed stay and the menu's favourites must
            // all match what was cached before the server changed.
            screen.Execute("offline");
            Assert.Contains("Best tacos around", fixture.Tap(screen, "row: Lakeside Grill"));
            screen.Execute("back");
            Assert.Equal(button, Below(screen.Execute("refresh"), "row: Lakeside Grill"));
            screen.Execute("resume");
            screen.Execute("menu");
            Assert.Equal(button, Below(fixture.Tap(screen, "row: My Stay"), "row: Lakeside Grill"));
            Assert.Equal(favorites, AppFixture.Favorites(screen.Execute("menu")));
            screen.Execute("back");

            // Back online, a refresh loads the changed favourite, so the button line differs. The
            // menu's favourites also change once My Stay reloads.
            screen.Execute("online");
            var refreshed = Below(screen.Execute("refresh"), "row: Lakeside Grill");
            Assert.NotEqual(button, refreshed);
            screen.Execute("resume");
            screen.Execute("menu");
            fixture.Tap(screen, "row: My Stay");
            Assert.NotEqual(favorites, AppFixture.Favorites(screen.Execute("menu")));
            screen.Execute("back");
            // Taps the favourite button by the number found on its refreshed line.
            screen.Execute("tap " + AppFixture.Number(refreshed, "button:"));
        }

        [Fact]
        public void ServerDown_TheRefreshedStayAndAReopenedScreenKeepTheirCachedViews()
        {
            var screen = fixture.Start();
            fixture.SignIn(screen);
            screen.Execute("menu");
            fixture.Tap(screen, "row: House Guide");
            // Opening House Guide once while online caches its view.
            AppFixture.WaitFor(screen, "row: Around the lake");
            screen.Execute("back");

            fixture.StopServer();
            try
            {
                // With the server stopped, a refresh still shows the cached stay rows.
                Assert.Contains("row: Lakeside Grill", screen.Execute("refresh"));
                // House Guide is opened twice to show that reopening the screen, and not only the
                // first open, falls back to the cached view.
                for (var open = 0; open < 2; open++)
                {
                    screen.Execute("menu");
                    fixture.Tap(screen, "row: House Guide");
                    Assert.Contains("row: Around the lake", AppFixture.WaitFor(screen, "row: Around the lake"));
                    screen.Execute("back");
                }
            }
            finally
            {
                // Done in finally so that later tests in the collection get a running server even
                // when an assertion fails.
                fixture.RestartServer();
            }
        }

        /// <summary>
        /// Reads the events stored under "analytics". Akavache throws KeyNotFoundException when the
        /// key is absent, and this method returns null in that case.
        /// </summary>
        static List<AnalyticsEvent> StoredEvents()
        {
            try
            {
                return BlobCache.LocalMachine.GetObject<List<AnalyticsEvent>>("analytics").Wait();
            }
            catch (KeyNotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// The line below the last one holding the text.
        /// </summary>
        static string Below(string page, string text)
        {
            var lines = page.Split('\n').ToList();
            return lines[lines.FindLastIndex(l => l.Contains(text)) + 1];
        }
    }
}
