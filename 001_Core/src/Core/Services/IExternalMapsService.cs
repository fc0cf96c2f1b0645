/*
 * Hands a named coordinate to an external maps app for navigation.
 */
namespace Core.Services
{
	public interface IExternalMapsService
	{
		void NavigateTo(string name, double latitude, double longitude);
	}
}
