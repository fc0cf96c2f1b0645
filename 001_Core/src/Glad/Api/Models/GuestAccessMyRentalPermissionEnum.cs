/*
 * Visibility states for guest rental access; Hidden is zero, the default.
 */
namespace Glad.Api.Models
{
	public enum GuestAccessMyRentalPermissionEnum : int
	{
		Hidden = 0,
		ShowNotHereYetNotice = 1,
		ShowManualReleaseNotice = 2,
		Visible = 3,
	}
}
