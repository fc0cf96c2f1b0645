using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Headless;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xunit;

namespace Core.Tests
{
    [Collection("app")]
    public class ActionTests
    {
        readonly AppFixture fixture;

        public ActionTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        Screen Stay(string email = "tom.weller@example.com", string checkIn = "2025-08-02")
        {
            var screen = fixture.Start();
            Settled(screen, fixture.SignIn(screen, email, checkIn));
            return screen;
        }

        string Tap(Screen screen, string element)
        {
            return Settled(screen, fixture.Tap(screen, element));
        }

        // On a busy machine the screen may print before a page's view is placed: go on until it is.
        static string Settled(Screen screen, string output)
        {
            // Caps the wait at 20 empty commands, after which the output is returned as it stands
            // and the test's assertions decide.
            for (var round = 0; round < 20; round++)
            {
                var lines = output.Split('\n');
                // Takes the non-blank lines after the last "== Title ==" header. FindLastIndex
                // gives -1 when there is no header, so the +1 makes Skip(0) and the whole output
                // counts. Example: output "== Trails ==\n(loading)\n" gives ["(loading)"], so the
                // loop runs another round.
                var page = lines.Skip(Array.FindLastIndex(lines, l => l.StartsWith("== ")) + 1).Where(l => l.Trim().Length > 0).ToList();
                if (page.Count > 0 && !page.Any(l => l.Contains("(loading)")))
                    break;
                // An empty command gives the app time to run and adds a fresh render, so the last
                // header is searched again in the longer text.
                output += screen.Execute(string.Empty);
            }
            return output;
        }

        string Trails(Screen screen)
        {
            // Trails is two rows below the menu: Local Suggestions, then Trails. Only the last
            // page is returned.
            screen.Execute("menu");
            Tap(screen, "row: Local Suggestions");
            return Tap(screen, "row: Trails");
        }

        // The library stand-ins (Plugin.ExternalMaps) write to the console, not to the screen.
        static string WithConsole(Func<string> command)
        {
            // Console.Out is swapped for the whole run, so anything else that writes to the
            // console during the command also lands in the result.
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                var page = command();
                // The console text comes before the page text, and both go into one string that
                // the test searches.
                return output + page;
            }
            finally
            {
                // Restored in finally so that a failing command does not leave later tests writing
                // into this StringWriter.
                Console.SetOut(console);
            }
        }

        [Fact]
        public void CallAction_AsksWithTheNumber_OkDials_CancelDoesNothing()
        {
            var screen = Stay();

            var asked = Tap(screen, "button: CALL US");
            Assert.Contains("track /actions/call-action", asked);
            Assert.Contains("alert: Call +1 555 0100?", asked);
            // Only OK dials. The next step checks that Cancel gives no dialing line.
            Assert.Contains("dialing +1 555 0100", screen.Execute("answer OK"));

            Tap(screen, "button: CALL US");
            Assert.DoesNotContain("dialing", screen.Execute("answer Cancel"));
        }

        [Fact]
        public void SmsAndEmailActions_HandTheMessageToThePhoneAndEmailServices()
        {
            var screen = Stay();

            var sms = Tap(screen, "button: TEXT US");
            Assert.Contains("sms to +1 555 0100: Hello from The Lakehouse", sms);
            Assert.Contains("track /actions/sms-action", sms);

            var email = Tap(screen, "button: E-MAIL US");
            Assert.Contains("e-mail to stay@rentals.example: The Lakehouse", email);
            Assert.Contains("track /actions/email-action", email);
        }

        [Fact]
        public void ShareAction_FromAnActionList_HandsMessageAndUrlToTheShareService()
        {
            var screen = Stay();
            screen.Execute("menu");
            Tap(screen, "row: Contact Us");

            // A share action also works as a tappable row in an action list, not only as a button
            // on a card.
            var page = Tap(screen, "tap: Tell a friend");

            Assert.Contains("sharing Our vacation rental https://rentals.example", page);
            Assert.Contains("track /actions/share-action", page);
        }

        [Fact]
        public void UrlAction_PushesTheWebPageForItsUrl()
        {
            var screen = Stay();

            var page = Tap(screen, "button: CHECK IN ONLINE");

            Assert.Contains("web: https://checkin.example/lakehouse", page);
            Assert.Contains("track /actions/url-action", page);
        }

        [Fact]
        public void ViewActions_PushTheirPathOrTheirView_AndViewRootRebuildsTheMainPage()
        {
            var screen = Stay();

            var byPath = Tap(screen, "button: HOW IT WORKS");
            // A view action given a path pushes that page with a back link. Going back returns to
            // the stay before HOME is tested.
            Assert.Contains("== Welcome == (back)", byPath);
            Assert.Contains("track /actions/view-action", byPath);
            screen.Execute("back");

            // The main page is read on the UI thread before HOME, so NotSame shows that the
            // view-root action put a new page in place and did not just pop to the old one.
            var mainPage = HeadlessPlatform.Invoke(() => Application.Current.MainPage);
            var root = Tap(screen, "button: HOME");
            Assert.Contains("track /actions/view-root-action", root);
            Assert.NotSame(mainPage, HeadlessPlatform.Invoke(() => Application.Current.MainPage));

            Trails(screen);
            var byView = Tap(screen, "button: TRAIL RULES");
            Assert.Contains("== Trail rules == (back)", byView);
            Assert.Contains("Stay on the marked paths", byView);
        }

        [Fact]
        public void MapAction_ShowsItsFilteredPointsElseItsPoints_OrTheNoPointsNotice()
        {
            var screen = Stay();

            var points = Tap(screen, "button: MAP");
            Assert.Contains("pin: Harbor Kayaks - Boat rental", points);
            Assert.Contains("track /actions/map-action", points);
            screen.Execute("back");

            Trails(screen);
            // The filtered map keeps only the points that pass the filter. Here that is the two
            // trails whose pin text says Open, and Marsh Loop is left out.
            var filtered = Tap(screen, "button: OPEN TRAILS");
            Assert.Contains("pin: Ridge Trail - Open", filtered);
            Assert.Contains("pin: Shore Path - Open", filtered);
            Assert.DoesNotContain("Marsh Loop", filtered);
            screen.Execute("back");

            // An action with no points shows an alert instead of a map, so no pins appear.
            var notice = Tap(screen, "button: WINTER MAP");
            Assert.Contains("alert: Please read - There are no places to show on the map.", notice);
            Assert.DoesNotContain("pin:", notice);
        }

        [Fact]
        public void ExternalMapAction_FromACardAndFromTheMapPanel_HandsDirectionsToTheMapsApp()
        {
            var screen = Stay();

            var card = WithConsole(() => Tap(screen, "button: DIRECTIONS"));
            Assert.Contains("opening maps: Lakeside Grill (44.905, -94.195) Driving", card);
            Assert.Contains("track /actions/external-map-action", card);

            Tap(screen, "button: MAP");
            // The icon on the map panel hands over the first map point. It is the same place the
            // MAP button showed.
            var panel = WithConsole(() => Tap(screen, "tap: icon"));
            Assert.Contains("opening maps: Harbor Kayaks (44.91, -94.21) Driving", panel);
        }

        [Fact]
        public void FavoriteAction_TogglesOnTheServer_MovesTheBadge_AndTheFavoritesScreenShowsIt()
        {
            var screen = Stay();
            // The badge count is read from the menu before the toggle, so the check can expect
            // exactly one more or one fewer.
            var badge = AppFixture.Favorites(screen.Execute("menu"));
            // Opened once, so that its copy is cached.
            Tap(screen, "row: Favorites");
            screen.Execute("back");

            var trails = Trails(screen);
            var wasFavorite = trails.Contains("button: REMOVE FAVORITE");
            var toggled = Tap(screen, wasFavorite ? "button: REMOVE FAVORITE" : "button: ADD TO FAVORITES");
            Assert.Contains("track /actions/favorite-action", toggled);
            Assert.Contains(wasFavorite ? "button: ADD TO FAVORITES" : "button: REMOVE FAVORITE", toggled);

            // The list's cached copy was dropped: opened again, it shows the server's state.
            screen.Execute("back");
            var reopened = Tap(screen, "row: Trails");
            Assert.Contains(wasFavorite ? "button: ADD TO FAVORITES" : "button: REMOVE FAVORITE", reopened);

            var menu = screen.Execute("menu");
            // Example: a badge of 3 on a trail that was a favorite must read 2 after the toggle,
            // or 4 if it was not.
            Assert.Equal(badge + (wasFavorite ? -1 : 1), AppFixture.Favorites(menu));
            var favorites = Tap(screen, "row: Favorites");
            Assert.Equal(!wasFavorite, favorites.Contains("Ridge Trail"));
        }

        [Fact]
        public void FavoriteAndChangeReservation_Offline_ShowTheNoNetworkAlertAndChangeNothing()
        {
            var screen = Stay("anna.berg@example.com", "2025-07-14");
            // The favorite state is read while online. Otherwise the check after the alert would
            // have nothing to compare against.
            var wasFavorite = Trails(screen).Contains("button: REMOVE FAVORITE");
            screen.Execute("offline");

            var favorite = Tap(screen, wasFavorite ? "button: REMOVE FAVORITE" : "button: ADD TO FAVORITES");
            Assert.Contains("alert: No Network - You must be connected to the internet", favorite);
            // After the alert is dismissed, the button still shows the old state, so nothing
            // changed locally either.
            Assert.Equal(wasFavorite, screen.Execute("answer OK").Contains("button: REMOVE FAVORITE"));

            // Two backs leave Trails and Local Suggestions for the stay's page, where the SWITCH
            // button is.
            screen.Execute("back");
            screen.Execute("back");
            var change = Tap(screen, "button: SWITCH");
            Assert.Contains("alert: No Network - You must be connected to the internet", change);
            Assert.DoesNotContain("push: registered", change);
            Assert.Contains("Welcome to The Lakehouse", screen.Execute("answer OK"));
            // Connectivity is shared by every test. It is set back here, and the next Start sets
            // it again too.
            screen.Execute("online");
        }

        [Fact]
        public void ChangeReservation_SwitchesTheStay_RegistersItsAlias_AndRebuildsTheMainPage()
        {
            var screen = Stay("anna.berg@example.com", "2025-07-14");

            var page = Tap(screen, "button: SWITCH");

            Assert.Contains("track /actions/change-reservation", page);
            // Switching the stay registers the new stay's alias for push and shows the new
            // welcome. The old stay is still listed as a reservation.
            Assert.Contains("push: registered pine-cabin", page);
            Assert.Contains("Welcome to Pine Cabin", page);
            Assert.Contains("Your stay at The Lakehouse", page);
        }

        [Fact]
        public void InviteAction_DoesNothingButRecordTheScreenHit()
        {
            var screen = Stay();
            var trails = Trails(screen);

            var page = Tap(screen, "button: INVITE");

            Assert.Contains("track /actions/invite-action", page);
            // Only the text from the last "== Trails ==" header on is compared, which shows the
            // page came back unchanged apart from the track line above it.
            Assert.Equal(trails.Substring(trails.LastIndexOf("== Trails ==")), page.Substring(page.LastIndexOf("== Trails ==")));
        }

        [Fact]
        public void Analytics_TrackedEventsReachTheServerAtTheNext120SecondFlush()
        {
            var screen = Stay();
            // The app's own flush sends what is queued so far.
            HeadlessPlatform.MainThread.AdvanceTimers(TimeSpan.FromSeconds(120));
            // An empty command lets the app run after the timers advance, before the server is
            // asked.
            screen.Execute(string.Empty);
            var before = CallEventsReceived();

            Tap(screen, "button: CALL US");
            screen.Execute("answer Cancel");
            // A tracked event waits in the app's queue until the next 120-second flush, so the
            // count must not move yet.
            Assert.Equal(before, CallEventsReceived());
            HeadlessPlatform.MainThread.AdvanceTimers(TimeSpan.FromSeconds(120));

            var received = CallEventsReceived();
            // The send happens off the test thread. The count is polled up to 50 times, 100 ms
            // apart (about 5 seconds), before the exact +1 is asserted.
            for (var attempt = 0; attempt < 50 && received == before; attempt++)
            {
                Thread.Sleep(100);
                received = CallEventsReceived();
            }
            Assert.Equal(before + 1, received);
        }

        int CallEventsReceived()
        {
            using (var client = new HttpClient())
            {
                var events = JArray.Parse(client.GetStringAsync(fixture.Url + "/api/analytics/track").Result);
                return events.Count(e => (string)e["actionTag"] == "glad_call" && (string)e["categoryTag"] == "my-stay");
            }
        }
    }
}
