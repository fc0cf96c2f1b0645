using System.Collections.Generic;

namespace Glad.Api.Models
{
    /// <summary>
    /// The property's guest book entries. EditPath leads to the guest's own entry as a
    /// guest-book-edit-view once the guest has signed.
    /// </summary>
    [View(Type = "guest-book-list-view")]
    public class GuestBookListViewDescriptor : ViewDescriptor
    {
        public GuestBookListViewDescriptor()
        {
            // Starts empty rather than null.
            Items = new List<GuestBookItem>();
        }

        public List<GuestBookItem> Items { get; set; }

        public string EditPath { get; set; }
    }
}
