/*
 * Whether find-my-rental is shown to guests: zero is hidden, one is visible.
 */
namespace Glad.Api.Models
{
	public enum GuestFindMyRentalPermissionEnum : int
	{
		Hidden = 0,
		Visible = 1
	}
}
