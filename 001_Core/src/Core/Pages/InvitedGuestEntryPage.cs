/*
 * Builds an invitation form inside a ScrollView. From top to bottom it holds a contacts button,
 * three caption fields that take the primary colour on focus, and a loading submit button. The
 * fields bind two-way to FirstName, LastName and Email. The buttons are wired to
 * FromContactsCommand and SubmitCommand.
 */
using Core.Controls;
using Core.Resx;
using Xamarin.Forms;

namespace Core.Pages
{
    /// <summary>
    /// Invitation form: the guest's first name, last name and e-mail, typed or taken from the
    /// address book.
    /// </summary>
    public class InvitedGuestEntryPage : BasePage
    {
        public InvitedGuestEntryPage()
        {
            var firstNameField = new FloatingLabelControl
            {
                Placeholder = "First name",
                PlaceholderFocusedColor = Theme.Current.PrimaryColor,
                Keyboard = Keyboard.Text
            };
            // Two-way, so typing writes FirstName back, and a value the view model writes shows in
            // the field.
            firstNameField.SetBinding(FloatingLabelControl.TextProperty, "FirstName", BindingMode.TwoWay);

            var lastNameField = new FloatingLabelControl
            {
                Placeholder = "Last name",
                PlaceholderFocusedColor = Theme.Current.PrimaryColor,
                Keyboard = Keyboard.Text
            };
            lastNameField.SetBinding(FloatingLabelControl.TextProperty, "LastName", BindingMode.TwoWay);

            var emailField = new FloatingLabelControl
            {
                Placeholder = Strings.EmailAddress,
                PlaceholderFocusedColor = Theme.Current.PrimaryColor,
                Keyboard = Keyboard.Email
            };
            // The e-mail caption comes from the Strings resources, unlike the two literal captions
            // above, and Keyboard.Email selects the e-mail keyboard.
            emailField.SetBinding(FloatingLabelControl.TextProperty, "Email", BindingMode.TwoWay);

            var contactsButton = ViewExtensions.CreateButton("Choose from contacts", null, "FromContactsCommand", null, "SecondaryButtonStyle");

            var submitButton = ViewExtensions.CreateLoadingButton("Send invitation", "SubmitCommand");

            // StartAndExpand keeps the column at the top while the ScrollView fills the page and
            // scrolls once the column grows taller than it.
            Content = new ScrollView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = new StackLayout
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    Padding = 20,
                    Spacing = 20,
                    Children =
                    {
                        contactsButton,
                        firstNameField,
                        lastNameField,
                        emailField,
                        submitButton
                    }
                }
            };
        }
    }
}
