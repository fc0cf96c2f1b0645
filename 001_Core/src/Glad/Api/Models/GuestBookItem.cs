/*
 * Models for guest-book views, guest-book list entries, invited-guest requests with their status
 * replies, and tagged count adornments. Attributes tie the two descriptor classes to view type
 * tags, and the edit descriptor inherits every field of the read descriptor.
 * InvitedGuestRequestExtensions decides whether a request has its required fields.
 */
using System;
using Glad.Api.Models;

namespace Glad.Api.Models
{
	[View(Type = "guest-book-view")]
	public class GuestBookViewDescriptor : ViewDescriptor
	{
		public GuestBookViewDescriptor()
		{

		}

		public string ImagePath { get; set; }
		public string FirstName { get; set; }
		public string HomeTown { get; set; }
		public string TimeFrame { get; set; }
		public string Preview { get; set; }
		public string Message { get; set; }

		public double OverallRating { get; set; }

		public int ValueRating { get; set; }
		public int PropertyRating { get; set; }
		public int ExperienceRating { get; set; }

		public string ManagerResponse { get; set; }
	}

	[View(Type = "guest-book-edit-view")]
	public class GuestBookEditViewDescriptor : GuestBookViewDescriptor
	{
		public GuestBookEditViewDescriptor()
		{

		}
	}

	public class GuestBookItem
	{
		public GuestBookItem()
		{
		}

		public string ImagePath { get; set; }

		public string Title { get; set; }
		public string TimeFrame { get; set; }
		public string Preview { get; set; }

		public double OverallRating { get; set; }
		public string Path { get; set; }
		public string FirstName { get; set; }
		public string HomeTown { get; set; }
	}

	public static class InvitedGuestRequestExtensions
	{
		/// <summary>
		/// Returns false for a null request, or when any of FirstName, LastName or Email is null,
		/// empty or whitespace. For example, Email set to three spaces fails. The email format
		/// itself is not checked.
		/// </summary>
		public static bool IsValid(this InvitedGuestRequest invitedGuestRequest)
		{
			if (invitedGuestRequest == null) 
				return false;
				
			if (!invitedGuestRequest.FirstName.HasValue() || !invitedGuestRequest.LastName.HasValue() || !invitedGuestRequest.Email.HasValue()) 
				return false;

			return true;
		}

		/// <summary>
		/// Private to this class, so this string extension is not visible elsewhere.
		/// </summary>
		static bool HasValue(this string value)
		{
			return !string.IsNullOrWhiteSpace(value);
		}
	}

	public class InvitedGuestRequest
	{
		public InvitedGuestRequest()
		{
		}

		public string Email { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
	}

	public class InvitedGuestRequestStatusMessage
	{
		public InvitedGuestRequestStatusMessage()
		{
		}

		public bool Success { get; set; }
		public string SuccessType { get; set; }
		public string ErrorMessage { get; set; }
	}

	public class Adornment
	{
		/// <summary>
		/// Known values for Tag.
		/// </summary>
		public const string MESSAGE = "message";
		public const string GUESTBOOK = "guestbook";
		public const string FAVORITE = "favorite";

		public Adornment()
		{
		}

		public int Count { get; set;}
		public string Tag { get; set; }
	}
}
