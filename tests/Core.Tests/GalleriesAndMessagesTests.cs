/*
 * Checks the house guide's media pages and the message center against the test server. Most tests
 * enter through OpenHouseGuide, which starts a screen, signs in and opens the House Guide from the
 * menu. They then use Open, which taps an element and waits until the expected heading is
 * rendered, because these pages load after the tap returns. The push tests send tags to the
 * running app and check that only the messagecenter tag pushes the message list, whether the app
 * is awake, asleep, on another page or launched by the push.
 */
using System.Linq;
using Headless;
using Xunit;

namespace Core.Tests
{
    [Collection("app")]
    public class GalleriesAndMessagesTests
    {
        readonly AppFixture fixture;

        public GalleriesAndMessagesTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void GalleryView_ShowsPhotosAndVideosUnderTheirTitles_APhotoOpensTheViewer_AVideoIsHandedOn()
        {
            var screen = OpenHouseGuide();

            var gallery = Open(screen, "row: Rental photos", "== Rental photos ==");
            // The render numbers every element. A row that holds two photos is followed by one tap
            // element per photo, and the row shows their titles joined by '|'.
            Assert.Contains("# Photos\n[1] row: Living room | Dock\n  [2] tap: Living room\n  [3] tap: Dock\n[4] row: Kitchen", gallery);
            Assert.Contains("# Videos\n[6] row: Tour", gallery);

            // The viewer shows the tapped photo's position among this view's photos: Dock is the
            // second of Living room, Dock and Kitchen.
            Assert.Contains("2 / 3", fixture.Tap(screen, "tap: Dock"));
            fixture.Tap(screen, "toolbar: image close.png");

            Assert.Contains("opening https://videos.example/lakehouse-tour.mp4", fixture.Tap(screen, "tap: Tour"));
        }

        [Fact]
        public void GroupGallery_ShowsEachGroupInRowsOfTwo_ATapOpensTheViewerOverAllPhotosAtThatOne_AVideoIsHandedOn()
        {
            var screen = OpenHouseGuide();

            var gallery = Open(screen, "row: Photo gallery", "== Photo gallery ==");
            Assert.Contains("# Inside\n[1] row: Living room | Kitchen", gallery);
            Assert.Contains("[4] row: Bedroom\n", gallery);
            Assert.Contains("# Outside\n[6] row: Dock | Sunset", gallery);

            // Here the viewer spans the photos of all groups in order: Living room, Kitchen,
            // Bedroom, Dock, Sunset. That makes Bedroom 3 of 5.
            var viewer = fixture.Tap(screen, "tap: Bedroom");
            Assert.Contains("(modal)", viewer);
            Assert.Contains("3 / 5", viewer);
            Assert.Contains("4 / 5", fixture.Tap(screen, "button: ›"));
            // From 4 / 5 one tap reaches the last photo, and the next tap must stay at 5 / 5
            // rather than wrap.
            fixture.Tap(screen, "button: ›");
            Assert.Contains("5 / 5", fixture.Tap(screen, "button: ›"));
            var closed = fixture.Tap(screen, "toolbar: image close.png");
            Assert.DoesNotContain("(modal)", closed);
            Assert.Contains("== Photo gallery ==", closed);

            Assert.Contains("2 / 5", fixture.Tap(screen, "tap: Kitchen"));
            Assert.Contains("1 / 5", fixture.Tap(screen, "button: ‹"));
            // The same holds at the start: a second ‹ from the first photo stays at 1 / 5.
            Assert.Contains("1 / 5", fixture.Tap(screen, "button: ‹"));
            fixture.Tap(screen, "toolbar: image close.png");

            Assert.Contains("opening https://videos.example/lakehouse-dusk.mp4", fixture.Tap(screen, "tap: Dock at dusk"));
        }

        [Fact]
        public void MessageList_MarksTheUnread_ATapOpensTheMessageAndMarksItReadOnTheServer()
        {
            var screen = OpenHouseGuide();

            var list = Open(screen, "row: Messages", "== Messages ==");
            // Unread messages carry a ● first column. The test takes the first such row, and the
            // message title from its second column.
            var unread = list.Split('\n').First(l => l.Contains("row: ● | "));
            var title = unread.Split('|')[1].Trim();

            // Taps the row by its own text from "row:" on, then waits for a page headed with that
            // title.
            Open(screen, unread.Substring(unread.IndexOf("row:")), "== " + title + " ==");

            // Back on the list, it reloads from the server.
            screen.Execute("back");
            Assert.Contains("row: " + title + " | ", AppFixture.WaitFor(screen, "row: " + title + " | "));
        }

        [Fact]
        public void Push_MessageCenter_WhileRunning_PushesTheMessageListOnce_AndOtherTagsNothing()
        {
            var screen = fixture.Start();
            Assert.Contains("push: registered lakehouse", fixture.SignIn(screen));

            // A tag other than messagecenter leaves the stay page as it is.
            Assert.Contains("== My Stay ==", screen.Execute("push other"));

            var pushed = screen.Execute("push messagecenter");
            Assert.Contains("push: received messagecenter", pushed);
            Assert.Contains("== Messages == (back)", AppFixture.WaitFor(screen, "== Messages =="));
            // A second push while the list is shown must not stack another copy. The single back
            // further on must land on the stay page.
            screen.Execute("push messagecenter");
            Assert.Contains("== Messages == (back)", AppFixture.WaitFor(screen, "== Messages =="));

            Assert.Contains("== My Stay ==", screen.Execute("back"));

            // Received while asleep, the list shows on resume.
            screen.Execute("sleep");
            screen.Execute("push messagecenter");
            screen.Execute("resume");
            Assert.Contains("== Messages == (back)", AppFixture.WaitFor(screen, "== Messages =="));

            // On a page that is not a view page.
            screen.Execute("menu");
            fixture.Tap(screen, "row: Invited Guests");
            fixture.Tap(screen, "button: Invite a guest");
            // The invite form is not a view page, yet the push must still reach the message list
            // without a crash.
            Assert.DoesNotContain("crash:", screen.Execute("push messagecenter"));
            Assert.Contains("== Messages == (back)", AppFixture.WaitFor(screen, "== Messages =="));

            // The stay's reload fails once the server has forgotten the session: a logout, no crash.
            fixture.RestartServer();
            var expired = screen.Execute("push messagecenter");
            Assert.DoesNotContain("crash:", expired);
            Assert.Contains("push: unregistered", expired);
        }

        [Fact]
        public void Push_ThatLaunchedTheApp_ShowsTheMessageListOnceTheStayIsShown()
        {
            // With a pending messagecenter tag and no sign-in, the sign-in screen shows first. The
            // list waits until the stay page is shown.
            var screen = fixture.Start(tag: "messagecenter");
            Assert.Contains("button: Sign in", screen.Render());

            fixture.SignIn(screen);
            Assert.Contains("== Messages == (back)", AppFixture.WaitFor(screen, "== Messages =="));
            Assert.Contains("== My Stay ==", screen.Execute("back"));

            // With clean: false and no new sign-in, the relaunched app reaches the list on its
            // own.
            var restarted = fixture.Start(clean: false, tag: "messagecenter");
            Assert.Contains("== Messages == (back)", AppFixture.WaitFor(restarted, "== Messages =="));
        }

        Screen OpenHouseGuide()
        {
            var screen = fixture.Start();
            fixture.SignIn(screen);
            screen.Execute("menu");
            Open(screen, "row: House Guide", "== House Guide ==");
            return screen;
        }

        /// <summary>
        /// Returns the render from WaitFor that holds the expected text, not the render Tap
        /// returned.
        /// </summary>
        string Open(Screen screen, string element, string expected)
        {
            fixture.Tap(screen, element);
            return AppFixture.WaitFor(screen, expected);
        }
    }
}
