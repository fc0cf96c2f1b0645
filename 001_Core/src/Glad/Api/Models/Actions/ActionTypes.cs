/*
 * String type tags for action kinds. The ChangeReservation value is the same string as the Action
 * attribute on ChangeReservationAction, so the two must be kept equal.
 */
namespace Glad.Api.Models.Actions
{
	public static class ActionTypes
	{
		public const string Call = "call-action";
		public const string Favorite = "favorite-action";
		public const string Sms = "sms-action";
		public const string Url = "url-action";
		public const string View = "view-action";
		public const string ViewRoot = "view-root-action";
		public const string Email = "email-action";
		public const string Share = "share-action";
		public const string Map = "map-action";
		public const string ExternalMap = "external-map-action";
		public const string InviteOthers = "invite-action";
		/// <summary>
		/// Like change-reservation, this tag lacks the -action suffix, so tags must be compared as
		/// whole strings.
		/// </summary>
		public const string InviteRemove = "invite-remove";
		public const string Facebook = "facebook-action";
		public const string ChangeReservation = "change-reservation";
	}
}
