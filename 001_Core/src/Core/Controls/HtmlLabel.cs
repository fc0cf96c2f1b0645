using Xamarin.Forms;

namespace Core.Controls
{
	/// <summary>
	/// Label whose text is HTML from the server, drawn as formatted text.
	/// </summary>
	public class HtmlLabel : Label
	{
		public HtmlLabel ()
		{
			TextType = TextType.Html;
		}
	}
}
