/*
 * Exercises the invited-guests page of a signed-in stay. It covers inviting by typed name and
 * email, refusing a duplicate, removing the guest, picking from the device contacts with grouping
 * and search, refusing an incomplete form, and the contacts picker when permission is refused.
 * OpenInvitedGuests waits for the invite button, so the list has loaded before a test acts. Invite
 * types only the fields it is given; a null leaves whatever the form already holds from an earlier
 * call.
 */
using System.Linq;
using Headless;
using Plugin.Contacts;
using Xunit;

namespace Core.Tests
{
    [Collection("app")]
    public class InvitedGuestsTests
    {
        readonly AppFixture fixture;

        public InvitedGuestsTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void Invite_TypedIn_ShowsTheServersStatusAndTheNewGuest_AndRemoveTakesItOff()
        {
            var screen = OpenInvitedGuests();
            fixture.Tap(screen, "button: Invite a guest");

            // The alert carries the server's answer. After OK the list reloads, hence the wait for
            // the new email to appear.
            var sent = Invite(screen, "Ruth", "Lind", "ruth.lind@example.com");
            Assert.Contains("alert: Invite a guest - Ruth Lind has been invited.", sent);
            screen.Execute("answer OK");
            var list = AppFixture.WaitFor(screen, "ruth.lind@example.com");
            Assert.Contains("== Invited Guests ==", list);
            Assert.Contains("ruth.lind@example.com", list);

            fixture.Tap(screen, "button: Invite a guest");
            // Inviting the same email again is refused with a different message. The form stays
            // open, so back is needed to reach the list.
            var again = Invite(screen, "Ruth", "Lind", "ruth.lind@example.com");
            Assert.Contains("alert: Invite a guest - ruth.lind@example.com is already invited.", again);
            screen.Execute("answer OK");
            screen.Execute("back");

            // The list has one remove button per guest; the one after this guest's email is
            // tapped.
            var removed = screen.Execute("tap " + RemoveNumber(screen.Render(), "ruth.lind@example.com"));
            Assert.Contains("== Invited Guests ==", removed);
            Assert.DoesNotContain("ruth.lind@example.com", removed);
        }

        [Fact]
        public void Invite_FromContacts_GroupsThoseWithALastName_FiltersBySearch_AndFillsTheEntry()
        {
            var screen = OpenInvitedGuests();
            fixture.Tap(screen, "button: Invite a guest");

            fixture.Tap(screen, "button: Choose from contacts");
            var contacts = AppFixture.WaitFor(screen, "# G");
            // Contacts are grouped under the first letter of their last name, in last-name order.
            // Contacts with a single name, such as the two checked below, are left out.
            Assert.Contains("# A\n[2] row: Sofia Adams\n# B\n[3] row: Anna Baker\n[4] row: Tom Brown\n# G", contacts);
            Assert.DoesNotContain("Plumber", contacts);
            Assert.DoesNotContain("Mom", contacts);

            // The search matches regardless of case: "gar" finds Garcia but not Gray. A group with
            // no match, like B, disappears with its header.
            var found = fixture.Type(screen, "search (Search)", "gar");
            Assert.Contains("row: Maria Garcia", found);
            Assert.DoesNotContain("row: Liam Gray", found);
            Assert.DoesNotContain("# B", found);

            // Picking a contact fills the form's first name, last name and email.
            var entry = fixture.Tap(screen, "row: Maria Garcia");
            Assert.Contains("== Invite a guest ==", entry);
            Assert.Contains("entry (First name): Maria", entry);
            Assert.Contains("entry (Last name): Garcia", entry);
            Assert.Contains("entry (Email address): maria.garcia@example.com", entry);
        }

        [Fact]
        public void Invite_WithoutFirstNameLastNameOrEmail_TellsTheGuestAndSendsNothing()
        {
            var screen = OpenInvitedGuests();
            fixture.Tap(screen, "button: Invite a guest");

            var empty = fixture.Tap(screen, "button: Send invitation");
            Assert.Contains("alert: Invite a guest - Please enter the guest's first name, last name and e-mail address.", empty);
            screen.Execute("answer OK");

            var withoutEmail = Invite(screen, "Otto", "Vik", null);
            Assert.Contains("alert: Invite a guest - Please enter", withoutEmail);
            screen.Execute("answer OK");

            // The form keeps what was typed, so it still holds both names here. Clearing the first
            // name and adding an email leaves only the first name missing, and the form is still
            // refused.
            fixture.Type(screen, "entry (First name)", "");
            var withoutFirstName = Invite(screen, null, null, "otto.vik@example.com");
            Assert.Contains("alert: Invite a guest - Please enter", withoutFirstName);
            screen.Execute("answer OK");

            var list = screen.Execute("back");
            Assert.Contains("== Invited Guests ==", list);
            Assert.DoesNotContain("otto.vik@example.com", list);
        }

        [Fact]
        public void Contacts_AccessRefused_LeavesTheListEmpty_AndTheSearchFindsNothing()
        {
            var screen = OpenInvitedGuests();
            fixture.Tap(screen, "button: Invite a guest");
            // CrossContacts.Current is a static instance shared by every test. The finally block
            // restores permission so other tests still get contacts.
            CrossContacts.Current.PermissionGranted = false;
            try
            {
                var contacts = fixture.Tap(screen, "button: Choose from contacts");
                Assert.DoesNotContain("row:", contacts);

                var searched = fixture.Type(screen, "search (Search)", "a");
                Assert.DoesNotContain("crash", searched);
                Assert.DoesNotContain("row:", searched);
            }
            finally
            {
                CrossContacts.Current.PermissionGranted = true;
            }
        }

        Screen OpenInvitedGuests()
        {
            var screen = fixture.Start();
            fixture.SignIn(screen);
            screen.Execute("menu");
            fixture.Tap(screen, "row: Invited Guests");
            AppFixture.WaitFor(screen, "button: Invite a guest");
            return screen;
        }

        /// <summary>
        /// Types the given fields of the invitation form and sends it.
        /// </summary>
        string Invite(Screen screen, string firstName, string lastName, string email)
        {
            if (firstName != null)
                fixture.Type(screen, "entry (First name)", firstName);
            if (lastName != null)
                fixture.Type(screen, "entry (Last name)", lastName);
            if (email != null)
                fixture.Type(screen, "entry (Email address)", email);
            return fixture.Tap(screen, "button: Send invitation");
        }

        /// <summary>
        /// The number of the remove button that follows the guest's e-mail on the list.
        /// </summary>
        static int RemoveNumber(string page, string email)
        {
            // Lines before the email are dropped, so Number finds the first Remove button at or
            // after the guest's line. With two guests and the target second, the first guest's
            // button is skipped.
            var after = string.Join("\n", page.Split('\n').SkipWhile(l => !l.Contains(email)));
            return AppFixture.Number(after, "button: Remove");
        }
    }
}
