/*
 * Action model typed "invite-remove" that carries only a Url, with no icon or tracking preset.
 */
using System;

namespace Glad.Api.Models.Actions
{
    [Action(Type = "invite-remove")]
    public class RemoveInviteAction : BaseAction
    {
        public RemoveInviteAction()
        {
        }

        public string Url { get; set; }
    }
}
