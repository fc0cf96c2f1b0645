/*
 * Covers the list-style views a stay is built from: the card list on the stay page, and the
 * simple, grouped, image and tab views reached from the menu, including their empty states. Most
 * checks read the rendered text. Images checks web images apart from that text: it walks the
 * visible element tree of the top screen page on the main thread and collects the last URI segment
 * of each web image, list rows included. The remote-card test also reads the current page's view
 * model to see on which thread its cards are replaced.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Pages;
using Core.ViewModels;
using Headless;
using Xamarin.Forms;
using Xunit;

namespace Core.Tests
{
    [Collection("app")]
    public class ListScreensTests
    {
        readonly AppFixture fixture;

        public ListScreensTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void CardList_ShowsACardOfEveryRendererInItsView_WithItsImageAndActionButtons()
        {
            var screen = fixture.Start();

            var page = fixture.SignIn(screen);

            Assert.Contains("row: Welcome to The Lakehouse | Check-in 4 pm | Check-out 10 am | Your stay starts at 4 pm.", page);
            Assert.Contains("row: Wi-Fi and door code | Network Lakehouse-Guest", page);
            Assert.Contains("row: Lakeside Grill | Fish tacos on the deck, five minutes on foot.", page);
            Assert.Contains("row: Weather | 72° and sunny", page);
            Assert.Contains("row: House guide | Good to know | Check-out | Rental photos | Online check-in", page);
            Assert.Contains("row: Things to do | Nearby | Harbor Kayaks | Pier Cafe", page);
            // The cabin card has nothing beyond its title, so its row line ends right after it.
            // Carriage returns are removed so the check holds with either line ending.
            Assert.Contains("row: Pine Cabin\n", page.Replace("\r", ""));
            Assert.Contains("button: HOW IT WORKS", page);
            Assert.Contains("button: CHECK IN ONLINE", page);
            // Card images are web images, so they are checked by file name through the element
            // tree rather than in the render.
            var images = Images();
            foreach (var image in new[] { "lakehouse.jpg", "lakeside-grill.jpg", "lakehouse-living.jpg", "pier-cafe.jpg", "pine-cabin.jpg" })
                Assert.Contains(image, images);
        }

        [Fact]
        public void CardList_TappingACardOrOneOfItsItems_OpensItsViewOrPath()
        {
            var screen = fixture.Start();
            fixture.SignIn(screen);

            Assert.Contains("Password: pinecone42", fixture.Tap(screen, "row: Wi-Fi and door code"));
            screen.Execute("back");
            Assert.Contains("== Lakeside Grill == (back)", fixture.Tap(screen, "row: Lakeside Grill"));
            screen.Execute("back");
            // A tap on an item inside a card opens that item's own target, not the card's.
            Assert.Contains("== Highlights == (back)", fixture.Tap(screen, "tap: Check-out"));
            screen.Execute("back");
            var opened = fixture.Tap(screen, "tap: Pier Cafe");

            Assert.Contains("== Pier Cafe == (back)", opened);
        }

        [Fact]
        public void CardList_ARemoteCard_ShowsItsRemoteContent_AlsoAfterARefresh()
        {
            var screen = fixture.Start();

            var page = fixture.SignIn(screen);

            Assert.Contains("row: Today at the lake | Calm water until noon", page);
            // The refreshed cards are bound, so they are set on the main thread.
            var cards = HeadlessPlatform.Invoke(() => (App.Instance.NavigationPage.CurrentPage as ViewPage).View.BindingContext as CardListViewModel);
            var onMainThread = new List<bool>();
            // Records, for each change of Cards, whether it was raised on the main thread. A
            // single true means one refresh replaced the cards once, on that thread.
            cards.PropertyChanged += (sender, e) => { if (e.PropertyName == "Cards") onMainThread.Add(HeadlessPlatform.MainThread.IsCurrent); };
            var refreshed = screen.Execute("refresh");
            Assert.Equal(new[] { true }, onMainThread);
            Assert.Contains("row: Today at the lake | Calm water until noon", refreshed);
            Assert.Contains("row: Welcome to The Lakehouse", refreshed);
            // The remote card's tap target must still work after the refresh.
            Assert.Contains("== Harbor Kayaks == (back)", fixture.Tap(screen, "row: Today at the lake"));
        }

        [Fact]
        public void CardList_WithoutCards_ShowsItsNoResults()
        {
            var screen = OpenHouseGuide();

            var page = fixture.Tap(screen, "row: This week");

            Assert.Contains("== This week == (back)", page);
            Assert.Contains("No events this week", page);
            Assert.Contains("Local events show up here.", page);
            // No row at all: the empty text takes the place of the cards.
            Assert.DoesNotContain("row:", page);
        }

        [Fact]
        public void SimpleList_ShowsItsItems_AndATapOpensTheItemsPath_TheWeatherItsDescriptorCarries()
        {
            var screen = OpenHouseGuide();
            Assert.Contains("row: Welcome tour", screen.Render());

            var weather = fixture.Tap(screen, "row: Weather").Replace("\r", "");

            // The weather page shows the current temperature and sky, then one block per day with
            // its name, sky and two temperatures.
            Assert.Contains("== Weather == (back)\n72°\nClear\nMonday\nSunny\n75°\n58°\nTuesday", weather);
            Assert.Contains("Wednesday\nShowers\n66°\n55°", weather);
        }

        [Fact]
        public void GroupList_ShowsItsGroupsUnderHeaders_APickedFilterShowsItsGroupOrItsNoResults_AndATapOpensTheItem()
        {
            var screen = OpenMenuItem("row: Local Suggestions");
            var page = screen.Render();
            Assert.Contains("# Food and drink", page);
            Assert.Contains("# Outdoors", page);
            // The filter picker renders as its items in brackets.
            Assert.Contains("[Food and drink | Outdoors | Events]", page);
            Assert.DoesNotContain("Nothing to show", page);

            // The picker's element number is looked up again in each render, because the rows
            // shown change between picks.
            var empty = screen.Execute("pick " + AppFixture.Number(page, "picker (Show)") + " Events");
            Assert.DoesNotContain("row:", empty);
            Assert.Contains("Nothing to show", empty);
            Assert.Contains("Try another filter.", empty);

            var filtered = screen.Execute("pick " + AppFixture.Number(empty, "picker (Show)") + " Outdoors");
            Assert.DoesNotContain("# Food and drink", filtered);
            Assert.Contains("# Outdoors", filtered);
            Assert.Contains("row: Harbor Kayaks | Kayaks and paddle boards", filtered);

            Assert.Contains("== Harbor Kayaks == (back)", fixture.Tap(screen, "row: Harbor Kayaks"));
        }

        [Fact]
        public void ImageList_ShowsRowsWithImageTitleAndDetail_AndATapOpensTheRow()
        {
            var screen = OpenMenuItem("row: Local Suggestions");

            var page = fixture.Tap(screen, "row: All restaurants");

            Assert.Contains("== Restaurants == (back)", page);
            Assert.Contains("row: Lakeside Grill | Fish tacos on the deck", page);
            Assert.Contains("row: Pier Cafe | Coffee and pastries over the water", page);
            Assert.Contains("pier-cafe.jpg", Images());
            Assert.Contains("== Pier Cafe == (back)", fixture.Tap(screen, "row: Pier Cafe"));
        }

        [Fact]
        public void TabView_ShowsOneTabPerChildView_OpensOnTheSelectedTab_AndTheOtherTabsOnATap()
        {
            var screen = OpenHouseGuide();

            var page = fixture.Tap(screen, "row: Around the lake");

            Assert.Contains("button: Places", page);
            Assert.Contains("button: Map", page);
            // The tab view opens on its selected tab, here the map, whose pins render as "name -
            // detail". The places rows are not rendered until that tab is tapped.
            Assert.Contains("pin: Harbor Kayaks - Boat rental", page);
            Assert.DoesNotContain("row: Lakeside Grill", page);
            var places = fixture.Tap(screen, "button: Places");
            Assert.DoesNotContain("pin:", places);
            Assert.Contains("== Harbor Kayaks == (back)", fixture.Tap(screen, "row: Harbor Kayaks"));
        }

        Screen OpenHouseGuide()
        {
            return OpenMenuItem("row: House Guide");
        }

        Screen OpenMenuItem(string item)
        {
            var screen = fixture.Start();
            fixture.SignIn(screen);
            screen.Execute("menu");
            fixture.Tap(screen, item);
            return screen;
        }

        /// <summary>
        /// The names of the web images shown on the page, list rows included.
        /// </summary>
        static List<string> Images()
        {
            var names = new List<string>();
            // The last page from ScreenPages is walked. Invoke runs the walk on the headless
            // platform's main thread.
            HeadlessPlatform.Invoke(() => CollectImages(HeadlessPlatform.ScreenPages().Last(), names));
            return names;
        }

        static void CollectImages(Element element, List<string> names)
        {
            // A hidden element and everything under it are skipped, so only images that are shown
            // get named.
            if (element is VisualElement && !((VisualElement)element).IsVisible)
                return;
            var image = element as Image;
            if (image != null && image.Source is UriImageSource)
                names.Add(((UriImageSource)image.Source).Uri.Segments.Last());
            IEnumerable<Element> children = ((IElementController)element).LogicalChildren;
            // A ListView's rows are not among its logical children. They come from its templated
            // cells, and only ViewCells have a view to walk.
            if (element is ListView)
                children = ((ITemplatedItemsView<Cell>)element).TemplatedItems.OfType<ViewCell>().Select(cell => cell.View);
            foreach (var child in children.ToList())
                CollectImages(child, names);
        }
    }
}
