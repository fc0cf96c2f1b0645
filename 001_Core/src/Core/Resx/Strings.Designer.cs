using System.Globalization;
using System.Resources;

namespace Core.Resx
{
	/// <summary>
	/// Strongly typed access to Strings.resx, written by hand in the shape of a resx designer
	/// class; Culture picks the translation, null meaning the current UI culture.
	/// </summary>
	public class Strings
	{
		static ResourceManager resourceManager;

		Strings ()
		{
		}

		public static ResourceManager ResourceManager {
			get {
				if (resourceManager == null) {
					resourceManager = new ResourceManager ("Core.Resx.Strings", typeof(Strings).Assembly);
				}
				return resourceManager;
			}
		}

		public static CultureInfo Culture { get; set; }

		/// <summary>
		/// Call {0}?
		/// </summary>
		public static string Call {
			get { return ResourceManager.GetString ("Call", Culture); }
		}

		/// <summary>
		/// Cancel
		/// </summary>
		public static string Cancel {
			get { return ResourceManager.GetString ("Cancel", Culture); }
		}

		/// <summary>
		/// Check-in date
		/// </summary>
		public static string CheckInDate {
			get { return ResourceManager.GetString ("CheckInDate", Culture); }
		}

		/// <summary>
		/// Are you sure you want to sign out?
		/// </summary>
		public static string ConfirmSignOutTitle {
			get { return ResourceManager.GetString ("ConfirmSignOutTitle", Culture); }
		}

		/// <summary>
		/// Allow access to your contacts in Settings to invite guests from your address book.
		/// </summary>
		public static string ContactsAccessMessage {
			get { return ResourceManager.GetString ("ContactsAccessMessage", Culture); }
		}

		/// <summary>
		/// Contacts access
		/// </summary>
		public static string ContactsAccessTitle {
			get { return ResourceManager.GetString ("ContactsAccessTitle", Culture); }
		}

		/// <summary>
		/// Email address
		/// </summary>
		public static string EmailAddress {
			get { return ResourceManager.GetString ("EmailAddress", Culture); }
		}

		/// <summary>
		/// Favorites
		/// </summary>
		public static string Favorites {
			get { return ResourceManager.GetString ("Favorites", Culture); }
		}

		/// <summary>
		/// Logout
		/// </summary>
		public static string Logout {
			get { return ResourceManager.GetString ("Logout", Culture); }
		}

		/// <summary>
		/// There are no places to show on the map.
		/// </summary>
		public static string MapErrorNoPointsToDisplay {
			get { return ResourceManager.GetString ("MapErrorNoPointsToDisplay", Culture); }
		}

		/// <summary>
		/// OK
		/// </summary>
		public static string Ok {
			get { return ResourceManager.GetString ("Ok", Culture); }
		}

		/// <summary>
		/// Please read
		/// </summary>
		public static string PleaseRead {
			get { return ResourceManager.GetString ("PleaseRead", Culture); }
		}

		/// <summary>
		/// Settings
		/// </summary>
		public static string Settings {
			get { return ResourceManager.GetString ("Settings", Culture); }
		}

		/// <summary>
		/// Sign in
		/// </summary>
		public static string SignIn {
			get { return ResourceManager.GetString ("SignIn", Culture); }
		}

		/// <summary>
		/// Sign in with the email address and check-in date of your reservation.
		/// </summary>
		public static string SignInInstructions {
			get { return ResourceManager.GetString ("SignInInstructions", Culture); }
		}

		/// <summary>
		/// Sign out
		/// </summary>
		public static string SignOut {
			get { return ResourceManager.GetString ("SignOut", Culture); }
		}

		/// <summary>
		/// Terms of Service
		/// </summary>
		public static string TermsOfService {
			get { return ResourceManager.GetString ("TermsOfService", Culture); }
		}

		/// <summary>
		/// I have read and agree to the
		/// </summary>
		public static string TermsOfServicePrefix {
			get { return ResourceManager.GetString ("TermsOfServicePrefix", Culture); }
		}
	}
}
