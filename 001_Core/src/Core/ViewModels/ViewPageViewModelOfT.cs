/*
 * Adds a typed Model on top of ViewPageViewModel. Each change of ViewFragmentDescriptor is cast to
 * T, stored in Model, and then OnModelSet runs. RefreshCommand loads again by clearing IsLoaded
 * and setting IsRefreshing.
 */
using System;
using System.Threading.Tasks;
using Core.Data;
using Glad.Api.Models;
using Xamarin.Forms;


namespace Core.ViewModels
{
	public class ViewPageViewModel<T>:ViewPageViewModel where T:ViewFragmentDescriptor

	{
		private T _Model;
		private Command _RefreshCommand;
		public ViewPageViewModel ()
		{
		}


		protected override void  OnPropertyChanged (System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged (e);

			if (e.PropertyName == "ViewFragmentDescriptor") {

				// The descriptor must be a T or null, or else the cast throws.
				Model = (T)ViewFragmentDescriptor;
				OnModelSet ();


			}
		}

		public T Model {
			get { return _Model; }
			set {
				if (Object.Equals (_Model, value))
					return;

				SetProperty (ref _Model, value, "Model");
			}
		}

		public Command RefreshCommand {
			get {

				// The command is created on first access and cached after that.
				return _RefreshCommand ?? (_RefreshCommand = new Command (async () => await ExecuteRefreshCommand ()));

			}
		}

		public async Task ExecuteRefreshCommand ()
		{
			// IsRefreshing makes LoadAsync fetch even when a descriptor is already present, and
			// clearing IsLoaded gets past its early return.
			IsRefreshing = true;
			IsLoaded = false;

			await LoadAsync ();

			// These flags are also reset when LoadAsync returns without fetching or handles an
			// exception.
			IsRefreshing = false;
			IsBusy = false;
		}

		public override void ViewActivating()
		{
			base.ViewActivating ();
		}

		public override void ViewDeactivating()
		{
			base.ViewDeactivating ();
		}

		public virtual void OnModelSet()
		{
		}
	}
}
