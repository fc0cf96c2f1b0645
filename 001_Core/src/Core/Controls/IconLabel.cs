using Xamarin.Forms;

namespace Core.Controls
{
	/// <summary>
	/// Label that draws a glyph of an icon font.
	/// </summary>
	public class IconLabel : Label
	{
		public IconLabel ()
		{
		}
	}
}
