/*
 * Platform hook that opens the app's settings screen on the device.
 */
namespace Core.Services
{
	public interface IAppSettingsService
	{
		void Open();
	}
}
