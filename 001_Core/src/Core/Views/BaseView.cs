/*
 * Base content view that carries a descriptor model and page-level appearance hints. Each property
 * raises a change by name only when its value actually changes.
 */
using Xamarin.Forms;

using Glad.Api.Models;

namespace Core.Views
{
	public class BaseView : ContentView
	{
	    ViewDescriptor _Model;
	    public ViewDescriptor Model {
	        get {
	            return _Model;
	        }
	        set {
	            if (_Model == value)
	                return;
	            
	            _Model = value;
	            // Raised by name so bindings to Model update; assigning the same instance raises
	            // nothing.
	            OnPropertyChanged("Model");
	        }
	    }
	    
		bool _UseDarkStatusBar;
		public bool UseDarkStatusBar {
			get {
				return _UseDarkStatusBar;
			}
			set {
				if (_UseDarkStatusBar == value)
					return;

				_UseDarkStatusBar = value;
				OnPropertyChanged("UseDarkStatusBar");
			}
		}
		
		Color _PageBackgroundColor;
		public Color PageBackgroundColor {
			get {
				return _PageBackgroundColor;
			}
			set {
				if (_PageBackgroundColor == value)
					return;
				
				_PageBackgroundColor = value;
				OnPropertyChanged("PageBackgroundColor");
			}
		}
		
		public BaseView ()
		{
		    // Set in the constructor, so a later assignment replaces the theme default.
		    PageBackgroundColor = Theme.Current.BackgroundColor;
		}
		
	}
}
