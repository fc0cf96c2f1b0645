/*
 * Shows or hides a loading indicator; Show defaults to the text Loading....
 */
namespace Core.Services
{
	public interface ILoadingService
	{
		void Show(string message = "Loading...");
		void Hide();
	}
}
