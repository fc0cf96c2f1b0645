using System.Collections.Generic;
using Glad.Api.Models.Actions;

namespace Glad.Api.Models
{
    /// <summary>
    /// The guests invited to the stay.
    /// </summary>
    [View(Type = "invite-guest-list-view")]
    public class InvitedGuestsListViewDescriptor : ViewDescriptor
    {
        public InvitedGuestsListViewDescriptor()
        {
            // Starts empty rather than null.
            Guests = new List<InvitedGuestItem>();
        }

        public List<InvitedGuestItem> Guests { get; set; }
    }

    /// <summary>
    /// One invited guest; RemoveAction carries the address that withdraws the invitation.
    /// </summary>
    public class InvitedGuestItem
    {
        public InvitedGuestItem()
        {
        }

        public string Name { get; set; }

        public string Email { get; set; }

        public RemoveInviteAction RemoveAction { get; set; }
    }
}
