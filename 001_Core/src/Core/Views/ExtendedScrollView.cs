using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Scroll view whose overscroll bounce a platform renderer can turn off.
	/// </summary>
	public class ExtendedScrollView : ScrollView
	{
		public ExtendedScrollView ()
		{
		}

		bool _DisableBounce;
		public bool DisableBounce {
			get { return _DisableBounce; }
			set {
				if (_DisableBounce == value)
					return;

				_DisableBounce = value;
				OnPropertyChanged ("DisableBounce");
			}
		}
	}
}
