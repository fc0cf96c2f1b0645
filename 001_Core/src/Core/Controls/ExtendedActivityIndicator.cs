using Xamarin.Forms;

namespace Core.Controls
{
	/// <summary>
	/// The app's activity indicator; a platform renderer can target it.
	/// </summary>
	public class ExtendedActivityIndicator : ActivityIndicator
	{
		public ExtendedActivityIndicator ()
		{
		}
	}
}
