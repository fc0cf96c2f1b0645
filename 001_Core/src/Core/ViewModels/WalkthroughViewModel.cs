/*
 * Tracks the current page of a walkthrough described by the view's fragment descriptor, and resets
 * to the first page whenever that descriptor changes. On start it records that the walkthrough was
 * seen, then switches the app to its main page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

using Glad.Api.Models;

namespace Core.ViewModels
{
	public class WalkthroughViewModel: ViewModel
	{
	    protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged (e);
			
			if (e.PropertyName == "ViewFragmentDescriptor")
			{
                if (this.Model != null && this.Model.Pages != null)
                    this.CurrentPage = this.Model.Pages.First();
			}
		}
	    
	    public WalkthroughViewDescriptor Model {
			get {
				// Null when the descriptor is not a WalkthroughViewDescriptor.
				return ViewFragmentDescriptor as WalkthroughViewDescriptor;
			}
	    }
	    
	    WalkthroughPage _CurrentPage;
	    public WalkthroughPage CurrentPage {
			get {
				return _CurrentPage;
			}
			set {
				if (_CurrentPage == value)
					return;

				SetProperty (ref _CurrentPage, value);
			}
		}
		
		Command _StartCommand;
		public Command StartCommand {
			get {
				return _StartCommand ?? (_StartCommand = new Command (async () => {
					await ExecuteStartCommand ();
				}));
			}
		}

		public async Task ExecuteStartCommand()
		{
		    await IdentityContext.Current.SetHasViewedWalkthrough (true);
		    await App.Instance.SetMainPage ();
		}
	}
}
