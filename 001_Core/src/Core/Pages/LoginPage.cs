/*
 * Builds a sign-in form entirely in code: an email field, a check-in date picker, a terms switch
 * with a tappable label, and a sign-in button, stacked under an instructions label inside a scroll
 * view. The controls hold no state of their own. Each value and action is bound by path to the
 * page's binding context, which must expose Model.Username, Model.CheckInDate, Model.TermsChecked,
 * CloseCommand, TermsViewCommand and LoginCommand for the form to work. The toolbar carries a
 * single close item.
 */
using Core.Controls;
using Core.Resx;
using Xamarin.Forms;

namespace Core.Pages
{
    public class LoginPage : BasePage
    {
        public LoginPage()
        {
            Title = Strings.SignIn;

            // The close item has only an icon and no text, and its action comes entirely from the
            // CloseCommand binding below, so it has no action unless the binding context supplies
            // that command.
            var cancelToolbar = new ToolbarItem()
            {
                Icon = "close.png",
            };
            cancelToolbar.SetBinding(MenuItem.CommandProperty, "CloseCommand");
            ToolbarItems.Add(cancelToolbar);

            var emailField = new FloatingLabelControl()
            {
                Placeholder = Strings.EmailAddress,
                PlaceholderFocusedColor = Theme.Current.PrimaryColor,
                Keyboard = Keyboard.Email
            };
            // Each of the three form bindings goes through a Model property on the binding context
            // rather than binding to the context directly, so the context needs a Model object for
            // these fields to show or receive values.
            emailField.SetBinding(FloatingLabelControl.TextProperty, "Model.Username");

            var checkInField = new FloatingLabelDatePickerControl()
            {
                Placeholder = Strings.CheckInDate,
                PlaceholderFocusedColor = Theme.Current.PrimaryColor,
            };
            checkInField.SetBinding(FloatingLabelDatePickerControl.DateProperty, "Model.CheckInDate");

            var termsSwitch = new Switch()
            {
                StyleId = "termsSwitch"
            };
            termsSwitch.SetBinding(Switch.IsToggledProperty, "Model.TermsChecked");

            // The label is split into three spans so that only the terms-of-service words are bold
            // and in the theme's primary colour, with a plain space between them and the prefix.
            // The tap command is attached to the label as a whole.
            var termsLabel = new Label()
            {
                FormattedText = new FormattedString()
                {
                    Spans =
                    {
                        new Span()
                        {
                            Text = Strings.TermsOfServicePrefix,
                            FontSize = 15
                        },
                        new Span()
                        {
                            Text = " "
                        },
                        new Span()
                        {
                            Text = Strings.TermsOfService,
                            FontSize = 15,
                            FontAttributes = FontAttributes.Bold,
                            ForegroundColor = Theme.Current.PrimaryColor
                        }
                    }
                },
                VerticalTextAlignment = TextAlignment.Center,
            };
            termsLabel.SetTapCommand("TermsViewCommand");

            // Three rows spaced 20 apart share one column: the first is fixed at 60 units for the
            // email field, and the other two keep the default row height. The AddView calls below
            // use first indices 0, 1 and 2 with second index 0, which matches these three rows and
            // the single column.
            var fieldsGrid = new Grid()
            {
                ColumnSpacing = 0,
                RowSpacing = 20,
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions =
                {
                    new RowDefinition() 
                    { 
                        Height = 60 
                    },
                    new RowDefinition(),
                    new RowDefinition()
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition()
                }
            };
            fieldsGrid.AddView(emailField, 0, 0);
            fieldsGrid.AddView(checkInField, 1, 0);
            fieldsGrid.AddView(
                new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Children =
                    {
                        termsSwitch,
                        termsLabel
                    }
                },
                2, 0);

            var loginButton = ViewExtensions.CreateButton(Strings.SignIn, null, "LoginCommand");
            loginButton.StyleId = "loginButton";

            var scrollView = new ScrollView()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = new StackLayout()
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    Padding = 20,
                    Spacing = 0,
                    Children =
					{
						new Label()
						{
							Text = Strings.SignInInstructions
						},
						fieldsGrid,
						loginButton
					}
                }
            };

            Content = scrollView;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
