/*
 * Reports whether the app is running in a simulator and gives the status-bar height.
 */
namespace Core.Services
{
	public interface IDevice
	{
		bool IsSimulator();
		int GetStatusBarHeight();
	}
}
