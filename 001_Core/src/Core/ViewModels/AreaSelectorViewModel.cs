using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Core.Data;
using Core.Models;
using Glad.Api.Models;
using Refit;

namespace Core.ViewModels
{
	/// <summary>
	/// Lists the areas the splash found; picking one starts an explore session for it and shows
	/// the main page.
	/// </summary>
	public class AreaSelectorViewModel : ViewModel
	{
		List<LocalArea> _Areas;
		LocalArea _SelectedArea;

		public AreaSelectorViewModel ()
		{
			Areas = IdentityContext.Current.MyAreas?.Areas;
		}

		protected async override void OnPropertyChanged (PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged (e);

			// Clearing SelectedArea raises this again with null, which the check skips.
			if (e.PropertyName == nameof (SelectedArea) && SelectedArea != null) {
				var area = SelectedArea;
				SelectedArea = null;

				await ExploreArea (area);
			}
		}

		public async Task ExploreArea (LocalArea area)
		{
			IsBusy = true;

			try {
				var session = await new ApiServiceClient ().Explore (new AuthRequest {
					Username = area.UUID.ToString ()
				});

				if (session != null) {
					await await App.BeginInvokeOnMainThreadAsync (() => App.Instance.SetMainPage ());
				}

				IsBusy = false;
			} catch (ApiException exception) {
				HandleApiException (exception, Path);
			} catch (Exception exception) {
				HandleException (exception);
			}
		}

		public List<LocalArea> Areas {
			get { return _Areas; }
			set {
				if (_Areas == value)
					return;

				SetProperty (ref _Areas, value);
			}
		}

		public LocalArea SelectedArea {
			get { return _SelectedArea; }
			set {
				if (_SelectedArea == value)
					return;

				SetProperty (ref _SelectedArea, value);
			}
		}
	}
}
