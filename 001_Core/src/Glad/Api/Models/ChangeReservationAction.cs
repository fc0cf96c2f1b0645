/*
 * Action that carries guest and vacation GUIDs, registered under the change-reservation type tag.
 */
using System;
using Glad.Api.Models;

namespace Glad.Api.Models
{
	[Actions.Action(Type = "change-reservation")]
	public class ChangeReservationAction : Glad.Api.Models.Actions.BaseAction
	{
		public ChangeReservationAction()
		{
		}

		public Guid GuestUUID { get; set; }
		public Guid MyVacationUUID { get; set; }
	}
}
