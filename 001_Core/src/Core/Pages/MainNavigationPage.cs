using Core.Interfaces;
using Xamarin.Forms;

namespace Core.Pages
{
	/// <summary>
	/// The app's navigation stack. The App cleans the outgoing one up when it replaces it.
	/// </summary>
	public class MainNavigationPage : NavigationPage, ICleanup
	{
		public MainNavigationPage (Page root) : base (root)
		{
		}

		/// <summary>
		/// Pops every page above the root, so the pages and view models of a replaced stack are no
		/// longer held.
		/// </summary>
		public void Cleanup ()
		{
			PopToRootAsync (false);
		}
	}
}
