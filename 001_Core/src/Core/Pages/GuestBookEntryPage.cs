using Core.Views;

namespace Core.Pages
{
    /// <summary>
    /// Page around the guest book form, for a new entry; GuestBookEntryViewModel is its context.
    /// </summary>
    public class GuestBookEntryPage : BasePage
    {
        public GuestBookEntryPage()
        {
            Content = new GuestBookEntryView();
        }
    }
}
