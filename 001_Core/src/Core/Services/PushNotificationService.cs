/*
 * Covers push notification setup and callbacks. IPushService takes a key and secret at Init and
 * registers under an alias. Listeners receive messages, registration tokens, unregistration and
 * errors, each tagged with the device platform.
 */
using System.Collections.Generic;

namespace Core.Services
{
	public enum DeviceType
	{
		Android,
		iOS,
		WindowsPhone,
		Windows
	}

	public interface IPushService
	{
		void Init( string key, string secret );
		void Register( string alias );
		void Unregister();
	}

	public interface IPushNotificationListener
	{	
		void OnMessage(IDictionary<string, object> Parameters, bool launchedApp, DeviceType deviceType);
		void OnRegistered(string Token, DeviceType deviceType);
		void OnUnregistered (DeviceType deviceType);
		void OnError(string message, DeviceType deviceType);
	}
}
