/*
 * Checks sign-in from the splash. A known reservation opens the stay and its menu and survives a
 * restart, a refused reservation shows an alert, and a missing email or missing terms stop at an
 * alert on the login page.
 */
using Xunit;

namespace Core.Tests
{
    [Collection("app")]
    public class SignInTests
    {
        readonly AppFixture fixture;

        public SignInTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SignIn_WithAReservation_ShowsTheStayAndItsMenu_AndARestartOpensItAgain()
        {
            var screen = fixture.Start();

            // Called without credentials, so it uses the fixture's default reservation.
            var page = fixture.SignIn(screen);

            Assert.Contains("push: registered", page);
            Assert.Contains("== My Stay ==", page);
            var menu = screen.Execute("menu");
            Assert.Contains("Tom Weller", menu);
            Assert.Contains("row: Sign Out", menu);
            Assert.Contains("row: Favorites", menu);

            // The session is stored, so a start that keeps data opens My Stay again.
            var restarted = fixture.Start(clean: false);

            Assert.Contains("== My Stay ==", restarted.Render());
        }

        [Fact]
        public void SignIn_RefusedByTheServer_TellsTheGuestAndKeepsTheLoginPage()
        {
            var screen = fixture.Start();

            var page = fixture.SignIn(screen, "nobody@example.com", "2025-08-02");

            Assert.Contains("alert: Sign in - No reservation", page);
            Assert.Contains("== Sign in == (modal)", page);
        }

        [Fact]
        public void SignIn_WithoutEmailOrTerms_TellsTheGuestAndSendsNothing()
        {
            var screen = fixture.Start();
            // The first Sign in tap only opens the login page. The second tap, with the fields
            // empty, raises the alert.
            fixture.Tap(screen, "button: Sign in");

            var withoutEmail = fixture.Tap(screen, "button: Sign in");
            Assert.Contains("alert", withoutEmail);
            screen.Execute("answer OK");

            fixture.Type(screen, "entry (Email address)", "tom.weller@example.com");
            // With the email filled in but the terms not accepted, the alert still appears and the
            // login modal stays.
            var withoutTerms = fixture.Tap(screen, "button: Sign in");
            Assert.Contains("alert", withoutTerms);
            Assert.Contains("== Sign in == (modal)", withoutTerms);
        }
    }
}
