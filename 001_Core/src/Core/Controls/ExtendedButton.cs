using Xamarin.Forms;

namespace Core.Controls
{
	/// <summary>
	/// The app's standard button; a platform renderer can target it without touching every button.
	/// </summary>
	public class ExtendedButton : Button
	{
		public ExtendedButton ()
		{
		}
	}
}
