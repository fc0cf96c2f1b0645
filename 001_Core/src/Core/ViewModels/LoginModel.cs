/*
 * Holds the sign-in form's fields as observable properties whose setters ignore equal values and
 * otherwise notify through SetProperty. LoginViewModel reads them when signing in.
 */
using System;

namespace Core.ViewModels
{
	/// <summary>
	/// What the guest types on the sign-in form.
	/// </summary>
	public class LoginModel : ObservableObject
	{
		string _Username;
		DateTime _CheckInDate;
		bool _TermsChecked;

		public LoginModel ()
		{
			// DateTime.Today has no time part. LoginViewModel sends this date as the password in
			// yyyy-MM-dd form, so only the date counts.
			CheckInDate = DateTime.Today;
		}

		public string Username {
			get { return _Username; }
			set {
				if (_Username == value)
					return;

				SetProperty (ref _Username, value);
			}
		}

		public DateTime CheckInDate {
			get { return _CheckInDate; }
			set {
				if (_CheckInDate == value)
					return;

				SetProperty (ref _CheckInDate, value);
			}
		}

		public bool TermsChecked {
			get { return _TermsChecked; }
			set {
				if (_TermsChecked == value)
					return;

				SetProperty (ref _TermsChecked, value);
			}
		}
	}
}
