/*
 * Holds the state that every view model shares, along with lifecycle hooks for subclasses to
 * override. Navigation, error handling and dialogs are routed through App.Instance. Each property
 * setter returns early when the new value equals the stored one, so SetProperty only runs for real
 * changes. The dialog helpers marshal onto the main thread and await twice.
 * BeginInvokeOnMainThreadAsync yields a task whose result is the dialog's own task, and the second
 * await waits for the user to close the dialog.
 */
using System;
using System.Threading.Tasks;
using Core.Resx;
using Core.Services;
using Glad.Api.Models;
using Refit;
using Xamarin.Forms;

namespace Core
{
	/// <summary>
	/// Base of every view model: the descriptor it shows, its place in the navigation, busy flags,
	/// and the dialogs and page pushes that go through the running App.
	/// </summary>
	public class ViewModel : ObservableObject
	{
		ViewFragmentDescriptor _ViewFragmentDescriptor;
		ViewModel _ParentViewModel;
		INavigation _Navigation;
		string _Title;
		string _Path;
		string _FilterGroupId;
		bool _IsBusy;
		bool _IsLoaded;
		bool _IsRefreshing;
		bool _UseHudForIsBusy;

		public ViewModel ()
		{
		}

		public ViewFragmentDescriptor ViewFragmentDescriptor {
			get { return _ViewFragmentDescriptor; }
			set {
				// The equality check comes first, so a repeated value never reaches SetProperty.
				// Every property below follows the same pattern.
				if (_ViewFragmentDescriptor == value)
					return;

				SetProperty (ref _ViewFragmentDescriptor, value);
			}
		}

		public ViewModel ParentViewModel {
			get { return _ParentViewModel; }
			set {
				if (_ParentViewModel == value)
					return;

				SetProperty (ref _ParentViewModel, value);
			}
		}

		public INavigation Navigation {
			get { return _Navigation; }
			set {
				// ViewFactory.CreatePage fills this from the page it builds for this model.
				if (_Navigation == value)
					return;

				SetProperty (ref _Navigation, value);
			}
		}

		public string Title {
			get { return _Title; }
			set {
				if (_Title == value)
					return;

				SetProperty (ref _Title, value);
			}
		}

		public string Path {
			get { return _Path; }
			set {
				if (_Path == value)
					return;

				SetProperty (ref _Path, value);
			}
		}

		public string FilterGroupId {
			get { return _FilterGroupId; }
			set {
				if (_FilterGroupId == value)
					return;

				SetProperty (ref _FilterGroupId, value);
			}
		}

		public bool IsBusy {
			get { return _IsBusy; }
			set {
				if (_IsBusy == value)
					return;

				SetProperty (ref _IsBusy, value);

				// With the HUD on, busy also shows the device's loading overlay over the whole screen.
				if (UseHudForIsBusy) {
					// UseHudForIsBusy should be set before IsBusy turns true. Toggling it while
					// busy means the matching Show or Hide is never called, because only changes
					// to IsBusy call them.
					if (value)
						DependencyService.Get<ILoadingService> ().Show ();
					else
						DependencyService.Get<ILoadingService> ().Hide ();
				}
			}
		}

		public bool IsLoaded {
			get { return _IsLoaded; }
			set {
				if (_IsLoaded == value)
					return;

				SetProperty (ref _IsLoaded, value);
			}
		}

		public bool IsRefreshing {
			get { return _IsRefreshing; }
			set {
				if (_IsRefreshing == value)
					return;

				SetProperty (ref _IsRefreshing, value);
			}
		}

		public bool UseHudForIsBusy {
			get { return _UseHudForIsBusy; }
			set {
				if (_UseHudForIsBusy == value)
					return;

				SetProperty (ref _UseHudForIsBusy, value);
			}
		}

		public virtual void ViewActivating ()
		{
		}

		public virtual void ViewDeactivating ()
		{
		}

		public virtual void ViewLoaded ()
		{
		}

		public virtual void CheckForRemoteReload (bool isRefreshing)
		{
		}

		/// <summary>
		/// The default completes at once without doing any work.
		/// </summary>
		public virtual Task BeforeViewLoadedAsync ()
		{
			return Task.FromResult (true);
		}

		public async Task PushViewPageAsync (string path, string title, ViewFragmentDescriptor view = null, string filterGroupId = null)
		{
			// App builds and pushes the page, not this model's own Navigation.
			var page = App.Instance.CreateViewPage (path, title, view, filterGroupId);

			await App.Instance.PushPageAsync (page);
		}

		/// <summary>
		/// App.HandleException logs out on a 401 and logs a 500; either way the busy state ends.
		/// </summary>
		public void HandleApiException (ApiException exception, string path)
		{
			App.Instance.HandleException (exception);
			// IsBusy is cleared here after App has handled the error, so catch blocks that call
			// this need not reset it themselves.
			IsBusy = false;
		}

		public void HandleException (Exception exception)
		{
			App.Instance.HandleException (exception);
			IsBusy = false;
		}

		public async Task DisplayAlert (string title, string message, string cancel = null)
		{
			// When cancel is null, the localized OK label is used.
			await await App.BeginInvokeOnMainThreadAsync (() => App.Instance.MainPage.DisplayAlert (title, message, cancel ?? Strings.Ok));
		}

		public async Task<bool> DisplayPrompt (string title, string message, string accept, string cancel = null)
		{
			// Returns true when the user taps accept. When cancel is null, the localized Cancel
			// label is used.
			return await await App.BeginInvokeOnMainThreadAsync (() => App.Instance.MainPage.DisplayAlert (title, message, accept, cancel ?? Strings.Cancel));
		}

		public async Task<string> DisplayActionSheet (string title, string cancel, string destruction, params string[] buttons)
		{
			// Returns the text of the tapped button. Unlike the other dialogs, cancel gets no
			// default here.
			return await await App.BeginInvokeOnMainThreadAsync (() => App.Instance.MainPage.DisplayActionSheet (title, cancel, destruction, buttons));
		}

		public async Task DisplayNoNetworkAlert ()
		{
			await await App.BeginInvokeOnMainThreadAsync (() => App.Instance.DisplayNoNetworkAlert ());
		}
	}
}
