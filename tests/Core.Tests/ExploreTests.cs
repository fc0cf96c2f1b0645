/*
 * Drives the Explore entry of the start screen through the shared app fixture. With no network it
 * alerts and leaves the splash as it was. With one area it goes straight into that area in explore
 * mode, and with several it shows an area selector first. The Switch area menu row logs out back
 * into that selector. Each test starts its own screen and asserts on the rendered text that the
 * fixture returns.
 */
using System.Linq;
using Xunit;

namespace Core.Tests
{
    /// <summary>
    /// Being in the "app" collection makes xUnit run these tests one at a time with the other
    /// classes of that collection, so they share one fixture and one server.
    /// </summary>
    [Collection("app")]
    public class ExploreTests
    {
        readonly AppFixture fixture;

        public ExploreTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void Explore_Offline_ShowsNoNetworkAndStaysOnTheSplash()
        {
            var screen = fixture.Start();
            // The network is switched back with "online" as the test's last step.
            screen.Execute("offline");

            var page = fixture.Tap(screen, "button: Explore");

            Assert.Contains("alert: No Network", page);
            var answered = screen.Execute("answer OK");
            Assert.Contains("button: Explore", answered);
            Assert.DoesNotContain("(loading)", answered);
            Assert.DoesNotContain("Select an area", answered);
            screen.Execute("online");
        }

        [Fact]
        public void Explore_WithOneArea_OpensItsStayInExploreMode_WhoseMenuOffersSignIn()
        {
            // The server is restarted with a one-area file for this test only. The finally block
            // restarts it with its default arguments, so later tests see several areas again.
            fixture.RestartServer(" --areas areas-one.json");
            try
            {
                var screen = fixture.Start();

                var page = fixture.Tap(screen, "button: Explore");

                Assert.Contains("== South Coast ==", page);
                var menu = screen.Execute("menu");
                Assert.Contains("row: Silver Lake Rentals", menu);
                Assert.DoesNotContain("row: My Stay", menu);
                Assert.DoesNotContain("row: Favorites", menu);
                Assert.DoesNotContain("row: Sign Out", menu);
                // Sign-in must be the last row of the menu, not merely present somewhere in it.
                Assert.EndsWith("row: Please Sign In", menu.Trim().Split('\n').Last());
                Assert.Contains("== Sign in == (modal)", fixture.Tap(screen, "row: Please Sign In"));
            }
            finally
            {
                fixture.RestartServer();
            }
        }

        [Fact]
        public void Explore_WithSeveralAreas_OffersThemAndOpensThePickedOne()
        {
            var screen = fixture.Start();

            var selector = fixture.Tap(screen, "button: Explore");

            Assert.Contains("== Select an area ==", selector);
            Assert.Contains("row: North Shore", selector);
            Assert.Contains("row: South Coast", selector);
            Assert.Contains("== North Shore ==", fixture.Tap(screen, "row: North Shore"));
            Assert.Contains("row: Please Sign In", screen.Execute("menu"));
        }

        [Fact]
        public void SwitchArea_LogsOutIntoTheAreaSelector_AndIsOfferedOnlyWhereTheStayAllowsIt()
        {
            var screen = fixture.Start();
            fixture.Tap(screen, "button: Explore");
            fixture.Tap(screen, "row: North Shore");
            screen.Execute("menu");

            // Switching area acts as a logout: push is unregistered and the area selector comes
            // back.
            var selector = fixture.Tap(screen, "button: Switch area");

            Assert.Contains("push: unregistered", selector);
            Assert.Contains("== Select an area ==", selector);
            Assert.Contains("== South Coast ==", fixture.Tap(screen, "row: South Coast"));

            // A second screen, signed in to a guest stay, checks the other side: its menu offers
            // no Switch area.
            var guest = fixture.Start();
            fixture.SignIn(guest);
            Assert.DoesNotContain("Switch area", guest.Execute("menu"));
        }
    }
}
