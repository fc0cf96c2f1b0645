/*
 * Starts the app straight onto pages that are reached only by name through the start's page
 * option, and checks what each one renders: the restaurant list with its toolbar, refresh and
 * buttons, the keyword search, and the loading text. Every test class in the "app" collection gets
 * one shared AppFixture through its constructor, and xUnit runs the tests of a collection one at a
 * time.
 */
using Headless;
using Xunit;

namespace Core.Tests
{
    /// <summary>
    /// The pages that only a head opens, through the start's --page option.
    /// </summary>
    [Collection("app")]
    public class RegisteredPagesTests
    {
        /// <summary>
        /// Shared by the whole collection, so each test calls fixture.Start first and then works
        /// only on the Screen that call returns.
        /// </summary>
        readonly AppFixture fixture;

        public RegisteredPagesTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        // The views these pages read need a session: an explore one is kept for the next start.
        Screen StartWithSession(string page)
        {
            // The first start shows the splash, and tapping Explore and then a region row creates
            // the session. The second start passes clean: false so that session is kept, and it
            // opens the named page directly.
            var screen = fixture.Start();
            fixture.Tap(screen, "button: Explore");
            fixture.Tap(screen, "row: North Shore");
            return fixture.Start(clean: false, page: page);
        }

        [Fact]
        public void TestPage_ListsTheRestaurants_Reloads_AndItsToolbarLogsOut()
        {
            var screen = StartWithSession("TestViewModel");

            var page = screen.Render();
            Assert.Contains("toolbar: Logout", page);
            Assert.Contains("search (Search)", page);
            Assert.Contains("row: Lakeside Grill", page);
            Assert.Contains("row: Pier Cafe", page);

            // Refresh must run the load again and keep the rows. If "nothing to refresh" appeared,
            // the page would have had no refresh to run.
            var refreshed = screen.Execute("refresh");
            Assert.DoesNotContain("nothing to refresh", refreshed);
            Assert.Contains("row: Pier Cafe", refreshed);

            // Its buttons, and the search bar and list once only when it shows again.
            Assert.Contains("button: Auth", page);
            Assert.Contains("button: My Stay", page);
            // The page goes to Guest Home and comes back. Exactly one line may then hold the
            // search bar, so showing the page again must not add a second one.
            fixture.Tap(screen, "button: Guest Home");
            Assert.Contains("row: Pine Cabin", AppFixture.WaitFor(screen, "row: Pine Cabin"));
            screen.Execute("back");
            Assert.Single(screen.Render().Split('\n'), line => line.Contains("search (Search)"));

            // The toolbar Logout ends the session: push registration becomes unregistered and the
            // splash with Explore comes back.
            var loggedOut = fixture.Tap(screen, "toolbar: Logout");
            Assert.Contains("push: unregistered", loggedOut);
            Assert.Contains("button: Explore", loggedOut);
        }

        [Fact]
        public void SearchPage_ListsTheMatchesOfAKeyword_AndNoResultsWithoutAny()
        {
            var screen = StartWithSession("SearchViewModel");

            var found = fixture.Type(screen, "search (Search)", "grill");
            Assert.Contains("row: Lakeside Grill", found);
            Assert.DoesNotContain("No results", found);

            var none = fixture.Type(screen, "search (Search)", "zzzz");
            Assert.Contains("No results", none);
            Assert.DoesNotContain("row:", none);
        }

        [Fact]
        public void LoadingPage_SaysTheAppIsLoading()
        {
            // No session is set up, because only the loading text is checked.
            var page = fixture.Start(page: "LoadingViewModel").Render();

            Assert.Contains("(loading)", page);
            Assert.Contains("Loading...", page);
        }
    }
}
