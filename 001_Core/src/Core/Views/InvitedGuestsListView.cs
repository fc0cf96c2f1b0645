using Xamarin.Forms;

namespace Core.Views
{
    /// <summary>
    /// The guests invited to the stay, each with a button to withdraw the invitation, and a button
    /// to invite another guest.
    /// </summary>
    public class InvitedGuestsListView : BaseView
    {
        public InvitedGuestsListView()
        {
            var guestsLayout = new StackLayout
            {
                Padding = 0,
                Spacing = 0
            };

            // The rows are made from Model.Guests and made again whenever the list is reloaded.
            BindableLayout.SetItemTemplate(guestsLayout, new DataTemplate(() => CreateGuestView(this)));
            guestsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Model.Guests");

            var inviteButton = ViewExtensions.CreateButton("Invite a guest", null, "InviteCommand", null, "BorderedButtonStyle");

            var stackLayout = new StackLayout
            {
                Padding = new Thickness(0.0, 0.0, 0.0, 10.0),
                Spacing = 10,
                Children =
                {
                    guestsLayout,
                    new ContentView { Padding = new Thickness(20.0, 0.0), Content = inviteButton }
                }
            };

            Content = new ScrollView { Orientation = ScrollOrientation.Vertical, Content = stackLayout };
        }

        /// <summary>
        /// One guest: name and e-mail, and the remove button titled by its action. The button's
        /// command is the list's RemoveCommand, found through the list view's own context.
        /// </summary>
        static View CreateGuestView(InvitedGuestsListView listView)
        {
            var grid = new Grid
            {
                Padding = new Thickness(10.0, 6.0),
                RowSpacing = 0.0,
                ColumnSpacing = 6.0
            };

            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            grid.AddView(ViewExtensions.CreateLabel(null, "Name", null, null), 0, 0);
            grid.AddView(ViewExtensions.CreateLabel(null, "Email", "SmallTextStyle", null), 1, 0);

            var removeButton = ViewExtensions.CreateButton(null, "RemoveAction.Title", null, "RemoveAction", "SecondaryButtonStyle");
            removeButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.RemoveCommand", source: listView));
            removeButton.VerticalOptions = LayoutOptions.Center;
            grid.AddView(removeButton, 0, 1, 0, 2);

            return new StackLayout
            {
                Padding = 0,
                Spacing = 0,
                Children =
                {
                    grid,
                    new BoxView { HeightRequest = 1, Color = Theme.Current.BorderColor }
                }
            };
        }
    }
}
