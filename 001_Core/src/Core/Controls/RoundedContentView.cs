using Xamarin.Forms;

namespace Core.Controls
{
	/// <summary>
	/// Content view drawn with rounded corners; a renderer reads CornerRadius.
	/// </summary>
	public class RoundedContentView : ContentView
	{
		public RoundedContentView ()
		{
		}

		double _CornerRadius;
		public double CornerRadius {
			get { return _CornerRadius; }
			set {
				if (_CornerRadius == value)
					return;

				_CornerRadius = value;
				OnPropertyChanged ("CornerRadius");
			}
		}
	}
}
