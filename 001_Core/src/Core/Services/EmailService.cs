/*
 * Describes an outgoing email and a platform service that sends one.
 */
using System.Collections.Generic;

namespace Core.Services
{
	public interface IEmailMessage
	{
		string Message { get; }
		bool IsHtml { get; set; }
		List<string> Recipients { get; }
		List<string> RecipientsBcc { get; }
		List<string> RecipientsCc { get; }
		string Subject { get; }
	}

	public interface IEmailService
	{
		bool CanSendEmail { get; }
		void SendEmail(IEmailMessage email);
		/// <summary>
		/// Shorthand overload that takes one recipient, a subject and a body instead of a message
		/// object.
		/// </summary>
		void SendEmail(string to, string subject, string message);
	}
}
