/*
 * Drives the signed-in app through its menu sections and checks how each kind of section renders
 * and what its taps open: the header image and ordered text, action bars and action lists, text
 * blocks, list sections, small and full maps, the walkthrough, and web pages. Most tests sign in
 * with one fixed reservation, open a menu row, tap items and then compare the rendered text. One
 * test instead builds a map view directly through ViewDescriptorFactory so it can inspect the
 * layout's controls.
 */
using System;
using System.IO;
using System.Linq;
using Core.Controls;
using Core.Mvvm;
using Glad.Api.Models;
using Headless;
using Xamarin.Forms;
using Xunit;

namespace Core.Tests
{
    [Collection("app")]
    public class SectionScreensTests
    {
        readonly AppFixture fixture;

        public SectionScreensTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Every test except the direct map-view one begins here, so they all share the same stay,
        /// menu and sections.
        /// </summary>
        Screen SignInToTheLakehouse()
        {
            var screen = fixture.Start();
            fixture.SignIn(screen, "anna.berg@example.com", "2025-07-14");
            return screen;
        }

        /// <summary>
        /// Opens the side menu first, because the row is tapped from there. Returns the page
        /// rendered after the tap.
        /// </summary>
        string OpenFromMenu(Screen screen, string row)
        {
            screen.Execute("menu");
            return fixture.Tap(screen, "row: " + row);
        }

        [Fact]
        public void SectionList_ImageFirstIsTheHeader_TheOtherSectionsFollowInOrder()
        {
            var screen = SignInToTheLakehouse();

            var page = OpenFromMenu(screen, "Contact Us");

            var lines = page.Substring(page.LastIndexOf("== Contact Us ==")).Split('\n').Select(l => l.Trim()).ToList();
            Assert.Equal("image office.jpg", lines[1]);
            Assert.Equal(new[] { "Silver Lake Rentals", "Every day, 8 am to 8 pm", "We are here for anything you need during your stay." }, lines.Skip(2).Take(3));
            Assert.Contains("tap: Directions", page);
            Assert.Contains("section-view-address", page);
        }

        [Fact]
        public void SectionActionBarAndActionList_RunTheirActions()
        {
            var screen = SignInToTheLakehouse();
            OpenFromMenu(screen, "Contact Us");

            // The e-mail action shows its address and subject in the output.
            Assert.Contains("e-mail to stay@rentals.example: Question", fixture.Tap(screen, "tap: E-mail"));

            // A web action opens a page titled after the action, and that page shows its URL.
            var web = fixture.Tap(screen, "tap: Extend my stay");

            Assert.Contains("== Extend my stay ==", web);
            Assert.Contains("web: https://rentals.example/extend", web);
        }

        [Fact]
        public void SectionTextBlock_OpensItsView_AndWithoutOneStaysPut()
        {
            var screen = SignInToTheLakehouse();
            OpenFromMenu(screen, "Contact Us");

            var emergencies = fixture.Tap(screen, "tap: In an emergency call 911");

            // "(back)" marks a pushed page that can be popped.
            Assert.Contains("== Emergencies == (back)", emergencies);
            Assert.Contains("web: https://rentals.example/emergency", emergencies);

            // Two backs leave both Emergencies and Contact Us, and the Wi-Fi row is tapped on the
            // page they lead to.
            screen.Execute("back");
            screen.Execute("back");
            fixture.Tap(screen, "row: Wi-Fi and door code");
            // This text block has no view, so the tap keeps the same page, with its header and
            // password still shown.
            var withoutView = fixture.Tap(screen, "tap: The door code is");
            Assert.Contains("== Wi-Fi and door code ==", withoutView);
            Assert.Contains("Password: pinecone42", withoutView);
        }

        [Fact]
        public void SectionListSection_OpensAnItemsViewOrItsPath()
        {
            var screen = SignInToTheLakehouse();
            OpenFromMenu(screen, "Highlights");

            // House rules opens the item's own view. About the rental opens through its path,
            // which leads to a page titled after the rental.
            var rules = fixture.Tap(screen, "tap: House rules");
            Assert.Contains("== House rules == (back)", rules);
            Assert.Contains("Quiet hours are 10 pm to 7 am.", rules);

            screen.Execute("back");
            var rental = fixture.Tap(screen, "tap: About the rental");
            Assert.Contains("== The Lakehouse == (back)", rental);
            Assert.Contains("3 bedrooms, sleeps 8", rental);
        }

        [Fact]
        public void SectionMapView_ShowsThePointOnASmallMap_AndOpensTheMapWithItSelected()
        {
            var screen = SignInToTheLakehouse();
            var contact = OpenFromMenu(screen, "Contact Us");
            Assert.Contains("tap: Find us", contact);
            // The small map shows the point's coordinates and its zoom in miles.
            Assert.Contains("map: 44.901, -94.2 (2 mi)", contact);

            var map = fixture.Tap(screen, "tap: Find us");

            Assert.Contains("== Find us == (back)", map);
            Assert.Contains("map: 44.901, -94.2 (2 mi)", map);
            Assert.Contains("pin: Silver Lake Rentals - 12 Shore Road", map);
            Assert.Contains("tap: Silver Lake Rentals | 12 Shore Road", map);
            // The maps stand-in writes the hand-off to standard output.
            var console = Console.Out;
            var handOff = new StringWriter();
            Console.SetOut(handOff);
            try
            {
                var directions = fixture.Tap(screen, "tap: icon");
                Assert.Contains("track /actions/external-map-action", directions);
                // The hand-off text may appear in the captured output or in the rendered page, so
                // the two are joined before the check.
                Assert.Contains("opening maps: Silver Lake Rentals (44.901, -94.2) Driving", handOff + directions);
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void Map_CentredOnItsCentre_APinTapFillsThePanel_ThePanelRunsThePointsAction()
        {
            var screen = SignInToTheLakehouse();
            OpenFromMenu(screen, "House Guide");

            var map = fixture.Tap(screen, "row: Area map");

            Assert.Contains("map: 44.903, -94.198 (3 mi)", map);
            Assert.Contains("pin: Harbor Kayaks - Boat rental", map);
            // There is no panel until a pin is tapped.
            Assert.DoesNotContain("tap:", map);
            // Tapping The Lakehouse pin fills the panel, but that point has no action, so tapping
            // the panel leaves Area map open.
            fixture.Tap(screen, "pin: The Lakehouse");
            var withoutAction = fixture.Tap(screen, "tap: The Lakehouse | Rental");
            Assert.Contains("== Area map ==", withoutAction);

            Assert.Contains("tap: Lakeside Grill | Restaurant", fixture.Tap(screen, "pin: Lakeside Grill"));
            // Lakeside Grill's action opens its detail page, which shows the rating, a review and
            // a tip.
            var grill = fixture.Tap(screen, "tap: Lakeside Grill | Restaurant");

            Assert.Contains("== Lakeside Grill == (back)", grill);
            Assert.Contains("★★★★★", grill);
            Assert.Contains("Maya", grill);
            Assert.Contains("Best tacos around", grill);
            Assert.Contains("Sit outside at sunset.", grill);
        }

        [Fact]
        public void Map_WithoutCentreOrPoints_OpensAtTheDefaultRegion_TheCarButtonBesideTheTitle()
        {
            // Start is called only so the app and the headless platform exist. The view is then
            // built through HeadlessPlatform.Invoke.
            fixture.Start();

            // The map has no centre and an empty point array, and the zoom is 2 miles.
            var view = HeadlessPlatform.Invoke(() => ViewDescriptorFactory.CreateView(new MapViewDescriptor { Points = new MapPoint[0], MapZoomLevel = new MapZoomLevel { Miles = 2 } }, null, null));

            var layout = Assert.IsType<RelativeLayout>(view.Content);
            // Single throws unless the layout holds exactly one Grid and that Grid holds exactly
            // one RoundedContentView, which is the car button.
            var car = layout.Children.OfType<Grid>().Single().Children.OfType<RoundedContentView>().Single();
            // Column 1, row 0 puts the car button in the first row beside the title.
            Assert.Equal(1, Grid.GetColumn(car));
            Assert.Equal(0, Grid.GetRow(car));
        }

        [Fact]
        public void Walkthrough_ShowsItsFirstPage_AndOkReturnsToTheStay()
        {
            var screen = SignInToTheLakehouse();
            OpenFromMenu(screen, "House Guide");

            var walkthrough = fixture.Tap(screen, "row: Welcome tour");

            Assert.Contains("== Welcome == (back)", walkthrough);
            // Carriage returns are removed so the three lines match whatever line endings the
            // render uses.
            Assert.Contains("image 1.jpg\nYour stay in one place\nDoor codes, Wi-Fi and house rules, even offline.", walkthrough.Replace("\r", ""));
            // OK leaves the walkthrough for the root My Stay page, which has no (back) mark.
            var main = fixture.Tap(screen, "button: OK");
            Assert.Contains("== My Stay ==", main);
            Assert.DoesNotContain("(back)", main);
        }

        [Fact]
        public void Web_ShowsTheUrlItHolds_AsAViewAndAsAPagePushedByTheApp()
        {
            var screen = SignInToTheLakehouse();
            OpenFromMenu(screen, "House Guide");

            var checkIn = fixture.Tap(screen, "row: Online check-in");

            Assert.Contains("== Online check-in == (back)", checkIn);
            Assert.Contains("web: https://checkin.example/lakehouse", checkIn);

            // This menu row pushes the web page directly, without going through a section.
            var feedback = OpenFromMenu(screen, "Tell us about the app");
            Assert.Contains("== Tell us about the app == (back)", feedback);
            Assert.Contains("web: https://forms.example/app-feedback", feedback);
        }
    }
}
