using System;
using System.Threading.Tasks;
using Core.Data;
using Glad.Api.Models;
using Xamarin.Forms;
using Refit;

namespace Core.ViewModels
{
	/// <summary>
	/// Fetches the descriptor for the current path and publishes it, which the page turns into a
	/// view.
	/// </summary>
	public class ViewPageViewModel: ViewModel
	{
		private   ApiServiceClient service;

		public ViewPageViewModel ()
		{
			service = new ApiServiceClient();
		}

		public async Task LoadAsync (int? selectedIndex = null)
		{				
			// Once loaded, further calls do nothing; refresh clears the flag first.
			if (IsLoaded)
				return;	


			try{
			
				// Fetches only when there is a path and either nothing is loaded yet or a refresh
				// is asked for; only then is the page busy.
				if (Path.HasValue() &&  ( ViewFragmentDescriptor == null || IsRefreshing) ){
					this.IsBusy = true;

					await BeforeViewLoadedAsync();

					var view = await service.GetViewAsync (Path, IsRefreshing).ConfigureAwait (false);
					// A requested tab index applies only to tab descriptors and is set before
					// publishing, so the view opens on that tab.
					if(selectedIndex.HasValue && view is TabViewDescriptor)
						(view as TabViewDescriptor).SelectedTabIndex = selectedIndex.Value;
					// The view is published on the main thread, where the bound page reads it.
					await App.BeginInvokeOnMainThreadAsync (() => {
						ViewFragmentDescriptor = view;

						ViewLoaded();

						IsLoaded =true;
						IsRefreshing = false;
						IsBusy  =false;
						return true;
					});
				}
			}catch(Refit.ApiException ex){
					
				HandleApiException(ex, this.Path);
			}
			catch (Exception ex) {
				HandleException (ex);
			}
		}
			
	
	}
}
