/*
 * Rebuilds a filtered grouped list whenever the descriptor model, the picked filter or the picked
 * row changes, and all three changes are routed through OnPropertyChanged. A new Model resets
 * FilterGroups, keeps or chooses a filter, then rebuilds Groups. A new SelectedFilter only
 * rebuilds Groups. A picked row pushes its page and clears the selection. RefreshCommand fetches
 * the view again through the view model's single ApiServiceClient and reports failures through the
 * base class handlers.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Data;
using Glad.Api.Models;
using Xamarin.Forms;

namespace Core.ViewModels
{
	/// <summary>
	/// Grouped list with filters: a picked filter shows the group of the same title, no filter
	/// shows every group.
	/// </summary>
	public class GroupListViewModel : ViewModel<GroupListViewDescriptor>
	{
		/// <summary>
		/// One client per view model, reused by every refresh.
		/// </summary>
		ApiServiceClient service;
		Command _RefreshCommand;
		ObservableCollection<GroupItemViewModel<ListItem>> _Groups;
		FilterGroups _FilterGroups;
		FilterGroup _SelectedFilter;
		ListItem _SelectedItem;

		public GroupListViewModel ()
		{
			service = new ApiServiceClient ();
		}

		protected async override void OnPropertyChanged (PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged (e);

			if (e.PropertyName == nameof (SelectedItem) && SelectedItem != null) {
				await PushViewPageAsync (SelectedItem.Path, SelectedItem.Title, SelectedItem.View);

				// Clearing lets the same row be picked again; the second notification carries null
				// and is skipped.
				SelectedItem = null;
			} else if (e.PropertyName == nameof (Model)) {
				// A reloaded list keeps the filter picked so far; a new one starts on the filter
				// group the page was opened with, else on the one the server marks.
				var selectedId = SelectedFilter != null ? SelectedFilter.Id : FilterGroupId;

				FilterGroups = Model != null ? Model.FilterGroups : null;
				SelectedFilter = FilterGroups != null ? (FilterGroups.Groups.FirstOrDefault (g => g.Id == selectedId) ?? FilterGroups.SelectedGroup) : null;

				// If SelectedFilter keeps the same object, its setter returns early and raises
				// nothing, so Groups is rebuilt here; if it changes, SetGroups runs twice.
				SetGroups ();
			} else if (e.PropertyName == nameof (SelectedFilter)) {
				SetGroups ();
			}
		}

		void SetGroups ()
		{
			if (Model == null) {
				// An empty collection, not null, so the bound list clears when Model goes away.
				Groups = new ObservableCollection<GroupItemViewModel<ListItem>> ();
				return;
			}

			// Groups match the filter by Title, not by Id. With groups A, B and C, filter B leaves
			// only B, and no filter leaves all three.
			var groups = Model.Groups.Where (g => SelectedFilter == null || g.Title == SelectedFilter.Title);

			Groups = new ObservableCollection<GroupItemViewModel<ListItem>> (groups.Select (g => new GroupItemViewModel<ListItem> { Title = g.Title, Items = g.Items }));
		}

		public Command RefreshCommand {
			get { return _RefreshCommand ?? (_RefreshCommand = new Command (async () => await ExecuteRefreshCommand ())); }
		}

		public async Task ExecuteRefreshCommand ()
		{
			try {
				IsRefreshing = true;

				ViewFragmentDescriptor = await service.GetViewAsync (Path, true);
			} catch (Refit.ApiException exception) {
				// Refit failures go to HandleApiException with the path; anything else goes to
				// HandleException.
				HandleApiException (exception, Path);
			} catch (Exception exception) {
				HandleException (exception);
			} finally {
				// Reset in finally, so IsRefreshing never stays true after a failure.
				IsRefreshing = false;
			}
		}

		public ObservableCollection<GroupItemViewModel<ListItem>> Groups {
			get { return _Groups; }
			set {
				if (_Groups == value)
					return;

				SetProperty (ref _Groups, value);
			}
		}

		public FilterGroups FilterGroups {
			get { return _FilterGroups; }
			set {
				if (_FilterGroups == value)
					return;

				SetProperty (ref _FilterGroups, value);
			}
		}

		public FilterGroup SelectedFilter {
			get { return _SelectedFilter; }
			set {
				if (_SelectedFilter == value)
					return;

				SetProperty (ref _SelectedFilter, value);
			}
		}

		public ListItem SelectedItem {
			get { return _SelectedItem; }
			set {
				if (_SelectedItem == value)
					return;

				SetProperty (ref _SelectedItem, value);
			}
		}
	}
}
