/*
 * Runs the guest book list, its entry form with a photo and star ratings, its validation, and the
 * review form of a local suggestion through a signed-in app. OpenGuestBook starts a fresh screen
 * and signs in with the email and check-in a test gives, so each test picks the stay whose book it
 * reads. OpenPierCafe does the same with the fixture's default sign-in. The counting of star
 * elements in Rate and in the edit check relies on the render numbering each star of a view one
 * after another.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Core.Tests
{
    /// <summary>
    /// The guest book and the reviews of local suggestions. The server keeps what they send for the run:
    /// Anna signs her Pine Cabin stay's guest book (Lakehouse counts stay as they are) and Tom reviews
    /// Pier Cafe; Tom's guest book is only read, or sent entries the app refuses.
    /// </summary>
    [Collection("app")]
    public class GuestBookTests
    {
        readonly AppFixture fixture;

        public GuestBookTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void GuestBookList_ShowsTheStaysEntries_OffersSigning_AndOpensAnEntry()
        {
            var screen = OpenGuestBook("tom.weller@example.com", "2025-08-02");

            var list = screen.Render();
            Assert.Contains("== Guest Book ==", list);
            Assert.Contains("row: Maya | June 2025 | ★★★★★", list);
            Assert.Contains("row: Paul | May 2025", list);
            // An entry from another stay's book must not appear in this list.
            Assert.DoesNotContain("Ruth", list);
            // The signed-in guest has no entry yet, so signing is offered and editing is not.
            Assert.Contains("button: Sign the Guest Book", list);
            Assert.DoesNotContain("button: Edit your Guest Book entry", list);

            var entry = fixture.Tap(screen, "row: Maya");

            Assert.Contains("== Sunsets every night ==", entry);
            Assert.Contains("Maya, Chicago, IL · June 2025", entry);
            Assert.Contains("Thank you, Maya! See you next summer.", entry);
        }

        [Fact]
        public async Task GuestBookEntry_WithPhoto_IsSentAndListed_AndEditingShowsTheGuestsOwnEntry()
        {
            // The photo is a small file in the fixture's data folder. The picker asks for a path,
            // and the typed path becomes the chosen image.
            var photo = Path.Combine(fixture.DataHome, "entry.jpg");
            // These bytes must come back unchanged from the server's guest book media at the end
            // of the test.
            var bytes = new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0x00, 0x10, 0x4A, 0x46, 0x49, 0x46, 0x00, 0xFF, 0xD9 };
            File.WriteAllBytes(photo, bytes);
            var screen = OpenGuestBook("anna.berg@example.com", "2025-12-20");
            fixture.Tap(screen, "button: Sign the Guest Book");

            Assert.Contains("photo path?", fixture.Tap(screen, "tap: Add a photo"));
            Assert.Contains("tap: image " + photo, screen.Execute(photo));
            fixture.Type(screen, "entry (Title)", "Snowy days");
            fixture.Type(screen, "entry (Home town)", "Fargo, ND");
            fixture.Type(screen, "editor (Your message)", "Skis by the door and a warm stove.");
            // Five, four and three stars for the form's three star views, in the order Rate counts
            // them.
            Rate(screen, 5, 4, 3);
            var sent = fixture.Tap(screen, "button: Submit");

            Assert.Contains("alert: Guest book - Thank you! Your entry has been saved.", sent);
            var list = screen.Execute("answer OK");
            Assert.Contains("== Guest Book ==", list);
            Assert.Contains("row: Ruth", list);
            Assert.Contains("row: Anna | December 2025 | ★★★★☆", list);
            Assert.Contains("button: Edit your Guest Book entry", list);
            Assert.DoesNotContain("button: Sign the Guest Book", list);

            var edit = fixture.Tap(screen, "button: Edit your Guest Book entry");

            Assert.Contains("entry (Title): Snowy days", edit);
            Assert.Contains("entry (Home town): Fargo, ND", edit);
            Assert.Contains("editor (Your message): Skis by the door and a warm stove.", edit);
            // Editing reloads the guest's own entry. The filled stars of all three views together
            // number 12, counted as lines ending in a filled-star tap.
            Assert.Equal(5 + 4 + 3, edit.Split('\n').Count(line => line.EndsWith("tap: ★")));
            // The name after "image " is joined to the server's guest book media path. The file
            // fetched there must equal the written bytes.
            var image = edit.Split('\n').First(line => line.Contains("tap: image ")).Trim();
            var name = image.Substring(image.IndexOf("image ") + "image ".Length);
            using (var client = new HttpClient())
                Assert.Equal(bytes, await client.GetByteArrayAsync(fixture.Url + "/media/guestbook/" + name));
        }

        [Fact]
        public void GuestBookEntry_WithoutTitleOrMessage_TellsTheGuestAndSendsNothing()
        {
            var screen = OpenGuestBook("tom.weller@example.com", "2025-08-02");

            fixture.Tap(screen, "button: Sign the Guest Book");
            fixture.Type(screen, "entry (Title)", "Only a title");
            // A title alone gets the same alert as a message alone.
            var withoutMessage = fixture.Tap(screen, "button: Submit");
            Assert.Contains("alert: Guest book - Please write a title and a message before you send your entry.", withoutMessage);
            screen.Execute("answer OK");

            // Back leaves the form and a new one is opened. The second attempt only fails if the
            // new form starts with an empty title.
            screen.Execute("back");
            fixture.Tap(screen, "button: Sign the Guest Book");
            fixture.Type(screen, "editor (Your message)", "Only a message");
            var withoutTitle = fixture.Tap(screen, "button: Submit");
            Assert.Contains("alert: Guest book - Please write a title and a message before you send your entry.", withoutTitle);
            screen.Execute("answer OK");

            var list = screen.Execute("back");
            Assert.Contains("== Guest Book ==", list);
            // Neither refused form reached the server: the guest has no row and may still sign.
            Assert.DoesNotContain("row: Tom", list);
            Assert.Contains("button: Sign the Guest Book", list);
        }

        [Fact]
        public void SuggestionReview_IsSent_TheGuestSeesTheOutcome_AndTheServerKeepsIt()
        {
            var screen = OpenPierCafe();
            var form = fixture.Tap(screen, "tap: Write a review");
            Assert.Contains("== Write a review ==", form);
            Assert.Contains("Pier Cafe", form);

            // The first empty-star tap plus 2 is the third star, so the review gives three of
            // five. The reloaded suggestion shows this as ★★★☆☆.
            screen.Execute("tap " + (AppFixture.Number(form, "tap: ☆") + 2));
            fixture.Type(screen, "entry (Title)", "Good coffee");
            fixture.Type(screen, "editor (Your review)", "Warm croissants by the water.");
            var sent = fixture.Tap(screen, "button: Send review");

            Assert.Contains("alert: Pier Cafe - Thank you for your review.", sent);
            screen.Execute("answer OK");

            // A new phone has no cached copy of the suggestion: it shows what the server keeps.
            var suggestion = OpenPierCafe().Render();
            Assert.Contains("★★★☆☆", suggestion);
            Assert.Contains("Good coffee", suggestion);
            Assert.Contains("Warm croissants by the water.", suggestion);
        }

        Headless.Screen OpenGuestBook(string email, string checkIn)
        {
            var screen = fixture.Start();
            fixture.SignIn(screen, email, checkIn);
            screen.Execute("menu");
            fixture.Tap(screen, "row: Sign the Guest Book");
            return screen;
        }

        Headless.Screen OpenPierCafe()
        {
            var screen = fixture.Start();
            fixture.SignIn(screen);
            screen.Execute("menu");
            fixture.Tap(screen, "row: Local Suggestions");
            fixture.Tap(screen, "row: Pier Cafe");
            return screen;
        }

        /// <summary>
        /// Taps the stars of the form's three star views (experience, property, value), five each.
        /// </summary>
        void Rate(Headless.Screen screen, params int[] ratings)
        {
            // The first empty star is star one of the first view, and each view has five stars in
            // a row. Rating r of view v is therefore element first + v*5 + r - 1. For ratings 5,
            // 4, 3 with first = 10, the taps are 14, 18 and 22.
            var first = AppFixture.Number(screen.Render(), "tap: ☆");
            for (var view = 0; view < ratings.Length; view++)
                screen.Execute("tap " + (first + view * 5 + ratings[view] - 1));
        }
    }
}
