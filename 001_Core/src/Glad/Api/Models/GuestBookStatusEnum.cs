/*
 * Guest-book permission states, from browse-only to already signed with or without editing.
 */
namespace Glad.Api.Models
{
	public enum GuestBookStatusEnum
	{
		BrowseOnly = 0,
		AllowSigning = 1,
		AlreadySignedEditAllowed = 2,
		AlreadySignedEditNotAllowed = 3
	}
}
