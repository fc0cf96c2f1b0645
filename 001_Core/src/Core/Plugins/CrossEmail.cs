using Core.Services;
using Xamarin.Forms;

namespace Core.Plugins
{
	/// <summary>
	/// The device's e-mail service, as registered by the platform.
	/// </summary>
	public static class CrossEmail
	{
		public static IEmailService Current {
			get { return DependencyService.Get<IEmailService> (); }
		}
	}
}
