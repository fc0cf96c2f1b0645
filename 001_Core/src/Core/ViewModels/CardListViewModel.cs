/*
 * Presents a card list: when a ViewFragmentDescriptor change is reported, the cards are rebuilt,
 * with one child view model per card descriptor, chosen by its Renderer string. RefreshCommand
 * reloads the descriptor from ApiServiceClient for Path. Choosing a card pushes the page that the
 * card describes and then clears the selection. IsRefreshing is shared state: it is true while a
 * reload runs, and it is handed on to each card built in that time.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.ComponentModel;
using Glad.Api.Models;
using Core.Mvvm;
using Core.Data;
using Xamarin.Forms;

namespace Core.ViewModels
{
	public class CardListViewModel : ViewModel
	{
		ApiServiceClient service;
		Command _RefreshCommand;

		public CardListViewModel ()
		{
			service = new ApiServiceClient ();
		}

		/// <summary>
		/// Setting SelectedItem back to null raises this handler again, but the null check stops a
		/// second push. This is also what lets the same card be chosen again.
		/// </summary>
		protected async override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged (e);


			if (e.PropertyName == nameof (SelectedItem) && SelectedItem != null) {
				var model = SelectedItem.ViewFragmentDescriptor as CardViewFragmentDescriptor;

				await PushViewPageAsync (model.Path, model.Title, model.View);

				SelectedItem = null;
			} else if (e.PropertyName.Equals (nameof (ViewFragmentDescriptor))) {
				SetCards ();
			}

		}

		#region Commands

		public Command RefreshCommand {
			get {
				// The command is created on first access and then reused, so bindings always see
				// the same instance.
				return _RefreshCommand ?? (_RefreshCommand = new Command (async () => await ExecuteRefreshCommand ()));
			}
		}

		public async Task ExecuteRefreshCommand()
		{
			try {

				// The finally block resets the flag on success and on both kinds of failure.
				IsRefreshing = true;

				// IsRefreshing is true at this point, and it is handed to the service as its
				// refresh flag. ConfigureAwait(true) resumes on the captured context, where the
				// cards are bound.
				ViewFragmentDescriptor = await service.GetViewAsync (Path, IsRefreshing).ConfigureAwait (true);

				ViewLoaded ();

			} catch (Refit.ApiException exception) {
				HandleApiException (exception, Path);
			
			} catch (Exception exception) {
				HandleException (exception);
			} finally {
				IsRefreshing = false;
			}
		}

		/// <summary>
		/// A new collection is assigned even when there are no cards, so a null Model or null Cards
		/// leaves the bound list empty rather than showing stale cards.
		/// </summary>
		void SetCards ()
		{
			Cards = new ObservableCollection<ViewModel> ();

			if (Model?.Cards != null) {
				foreach (var item in Model.Cards) {
					Cards.Add (CreateCardViewModel (item));
				}
			}
		}

		#endregion

		#region Properties

		public ViewModel SelectedItem {
			get { return _SelectedItem; }
			set {
				// Returning early on the same reference avoids raising a change, and so avoids a
				// repeated navigation.
				if (_SelectedItem == value)
					return;

				SetProperty (ref _SelectedItem, value);
			}
		}

		/// <summary>
		/// This is null when the descriptor is missing or is some other descriptor type.
		/// </summary>
		public CardListViewDescriptor Model {
			get { return ViewFragmentDescriptor as CardListViewDescriptor; }
		}

		ViewModel _SelectedItem;

		public ObservableCollection<ViewModel> Cards {
			get { return _Cards; }
			set {
				if (_Cards == value)
					return;

				_Cards = value;
				OnPropertyChanged (new PropertyChangedEventArgs (nameof (Cards)));
			}
		}

		ObservableCollection<ViewModel> _Cards;

		ViewModel CreateCardViewModel(CardViewFragmentDescriptor card)
		{
			ViewModel model = null;

			// A null Renderer falls to default. For example, "card-view-unit" and any unknown
			// renderer both get CardViewImageLeftModel, while "card-view-image-top" gets
			// CardViewImageTopModel.
			switch (card.Renderer) {
			case "card-view-image-left":
				model = new CardViewImageLeftModel{ ViewFragmentDescriptor = card};
				break;
			case "card-view-image-right":
				model = new CardViewImageRightModel{ ViewFragmentDescriptor = card};
				break;
			case "card-view-image-left-small":
				model = new CardViewImageLeftSmallModel{ ViewFragmentDescriptor = card};
				break;
			case "card-view-image-top":
				model = new CardViewImageTopModel{ ViewFragmentDescriptor = card};
				break;
			case "card-view-image-top-list":
				model = new CardViewImageTopListModel{ ViewFragmentDescriptor = card};
				break;
			case "card-view-unit":
				model = new CardViewImageLeftModel{ ViewFragmentDescriptor = card};
				break;
			case "card-view-horizontal-list":
				model = new CardViewHorizontalListModel{ ViewFragmentDescriptor = card};
				break;
			default:
				model = new CardViewImageLeftModel{ ViewFragmentDescriptor = card};
				break;
			}

			// The parent's Navigation and the parent itself are passed to the card so that it can
			// push pages.
			model.Navigation = Navigation;
			model.ParentViewModel = this;
		
			model.CheckForRemoteReload (IsRefreshing);

			return model;
		}

		#endregion
	}
}
