using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// The app's base list cell; a platform renderer can target it.
	/// </summary>
	public class ExtendedViewCell : ViewCell
	{
		public ExtendedViewCell ()
		{
		}
	}
}
