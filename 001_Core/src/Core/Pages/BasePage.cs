using System.Linq;
using Xamarin.Forms;

namespace Core.Pages
{
	/// <summary>
	/// Base of the app's content pages.
	/// </summary>
	public class BasePage : ContentPage
	{
		public BasePage ()
		{
		}

		bool _UseDarkStatusBar;
		/// <summary>
		/// Read by the platform to draw the status bar in dark style over light pages.
		/// </summary>
		public bool UseDarkStatusBar {
			get { return _UseDarkStatusBar; }
			set {
				if (_UseDarkStatusBar == value)
					return;

				_UseDarkStatusBar = value;
				OnPropertyChanged ("UseDarkStatusBar");
			}
		}

		/// <summary>
		/// True when this page is the first page of its navigation stack.
		/// </summary>
		public bool IsRoot {
			get { return Navigation.NavigationStack.FirstOrDefault () == this; }
		}

		public Style GetStyle (string key)
		{
			return Application.Current.Resources [key] as Style;
		}
	}
}
