/*
 * Platform hook that tests whether a URL can be opened and then opens it.
 */
namespace Core.Services
{
	public interface IAppUrlService
	{
		bool CanOpenUrl(string url);
		void OpenUrl(string url);
	}
}
