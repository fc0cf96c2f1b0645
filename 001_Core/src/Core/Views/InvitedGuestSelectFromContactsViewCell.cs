/*
 * Displays one contact as a single vertically centred label bound to its DisplayName. The label is
 * padded 10 on each side and requests a height of 44 to fill the list's fixed row.
 */
using Plugin.Contacts.Abstractions;
using Xamarin.Forms;

namespace Core.Views
{
    public class InvitedGuestSelectFromContactsViewCell : ViewCell
    {
        public static readonly int RowHeight = 50;

        public InvitedGuestSelectFromContactsViewCell()
        {
            var label = ViewExtensions.CreateLabel(null, "DisplayName", "listTitleStyle", null);
            label.VerticalOptions = LayoutOptions.Center;

            View = new ContentView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 0, 10, 0),
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 44,
                Content = label
            };
        }
    }
}
