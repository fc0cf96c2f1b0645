/*
 * Holds an e-mail addressed to exactly one recipient. The constructor puts the single address in
 * Recipients and starts the Cc and Bcc lists empty rather than null.
 */
using System.Collections.Generic;
using Core.Services;

namespace Core.Plugins
{
	/// <summary>
	/// A message to one recipient, handed to IEmailService.SendEmail.
	/// </summary>
	public class EmailMessage : IEmailMessage
	{
		public EmailMessage (string to, string subject, string message)
		{
			Recipients = new List<string> { to };
			RecipientsBcc = new List<string> ();
			RecipientsCc = new List<string> ();
			Subject = subject;
			Message = message;
		}

		public string Message { get; private set; }

		/// <summary>
		/// IsHtml is false by default and is the only member that can be changed after
		/// construction.
		/// </summary>
		public bool IsHtml { get; set; }

		public List<string> Recipients { get; private set; }

		public List<string> RecipientsBcc { get; private set; }

		public List<string> RecipientsCc { get; private set; }

		public string Subject { get; private set; }
	}
}
