using Xamarin.Forms;

namespace Core.Controls
{
	/// <summary>
	/// Borderless button used for the actions of cards and sections; its look comes from
	/// ActionButtonStyle.
	/// </summary>
	public class FlatButton : Button
	{
		public FlatButton ()
		{
		}
	}
}
