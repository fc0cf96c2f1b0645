/*
 * Dials numbers and sends SMS, with a flag that reports SMS support.
 */
namespace Core.Services
{
	public interface IPhoneService
	{
		bool CanSendSMS { get; }
		void DialNumber(string number);
		void SendSMS(string to, string body);
	}
}
