using Core.Services;
using Xamarin.Forms;

namespace Core.Push
{
	/// <summary>
	/// The device's push service, as registered by the platform.
	/// </summary>
	public static class CrossPushNotification
	{
		public static IPushService Current {
			get { return DependencyService.Get<IPushService> (); }
		}
	}
}
