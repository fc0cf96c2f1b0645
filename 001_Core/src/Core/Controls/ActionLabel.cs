using Xamarin.Forms;

namespace Core.Controls
{
	/// <summary>
	/// Tappable label that carries the action it runs as its command parameter.
	/// </summary>
	public class ActionLabel : Label
	{
		public static readonly BindableProperty CommandParameterProperty =
			BindableProperty.Create (nameof (CommandParameter), typeof(object), typeof(ActionLabel), null);

		public ActionLabel ()
		{
		}

		public object CommandParameter {
			get { return GetValue (CommandParameterProperty); }
			set { SetValue (CommandParameterProperty, value); }
		}
	}
}
