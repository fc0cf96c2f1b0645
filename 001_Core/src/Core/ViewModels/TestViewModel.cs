/*
 * Holds the list page's state. LoadAsync fetches one fixed view through its own ApiServiceClient
 * and puts that view's list items into Items; RefreshCommand repeats the load with IsRefreshing
 * set around it. Commands are created on first read and cached, so every binding gets the same
 * instance. The Login and View commands call the API or push a page, and the menu command logs
 * out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Refit;

using Core.Models;
using Core.Data;
using Glad.Api.Models;

namespace Core.ViewModels
{
	public class TestViewModel : ViewModel
	{
	    ApiServiceClient service;
	    
	    public TestViewModel()
		{
		    service = new ApiServiceClient ();
		}
		
		public async Task LoadAsync ()
		{
		    var view = await service.GetViewAsync("/views/explore/suggestions/restaurants");
		    // The fetched view must be an ImageListViewDescriptor; otherwise the cast yields null
		    // and reading Items throws.
		    var items = (view as ImageListViewDescriptor).Items.ToList ();
		    
            // The first load assigns a new list and raises a change. Later loads clear and refill
            // the same instance, so the bound list keeps its ItemsSource.
            if (Items == null)
                Items = new ObservableList<ListItem> (items);
            else {
                Items.Clear ();
                Items.AddRange (items);
            }
		}

	    Command _MenuCommand;
		public Command MenuCommand {
			get {
				return _MenuCommand ?? (_MenuCommand = new Command (() => {
					ExecuteMenuCommand ();
				}));
			}
		}

		public void ExecuteMenuCommand ()
		{
		    App.Instance.Logout ();
		}
	    
	    Command _LoginCommand;
	    public Command LoginCommand {
            get {
                return _LoginCommand ?? (_LoginCommand = new Command (async () => {
                    await ExecuteLoginCommand ();
                }));
            }
        }
        
        public async Task ExecuteLoginCommand ()
        {
            try {
            var response = await service.Auth (new AuthRequest {
            
            });
            // Errors of either kind are shown as an alert rather than thrown out of the command.
            await DisplayAlert ("result", response.access_token);
            } catch (ApiException apiException) {
                await DisplayAlert ("error", apiException.ToString ());
            } catch (Exception e) {
                await DisplayAlert ("error", e.ToString ());
            }
        }
        
        Command _ViewCommand;
        public Command ViewCommand {
            get {
                // The command parameter is cast to string, so a non-string parameter throws here.
                return _ViewCommand ?? (_ViewCommand = new Command (async (path) => {
                    await ExecuteViewCommand ((string)path);
                }));
            }
        }

        public async Task ExecuteViewCommand (string path)
        {
            await PushViewPageAsync (path, null);
        }

        Command _RefreshCommand;
        public Command RefreshCommand {
            get {
                return _RefreshCommand ?? (_RefreshCommand = new Command (async () => {
                    await ExecuteRefreshCommand ();
                }));
            }
        }

        public async Task ExecuteRefreshCommand ()
        {
            // IsRefreshing is bound to the list, so setting it back to false after loading ends
            // the pull-to-refresh spinner.
            IsRefreshing = true;
            await LoadAsync ();
            IsRefreshing = false;
        }

		ObservableList<ListItem> _Items;
		public ObservableList<ListItem> Items {
			get { return _Items; }
			set {
				if (_Items == value)
					return;

				SetProperty (ref _Items, value);
			}
		}
		
		ListItem _SelectedItem;
		public ListItem SelectedItem {
			get {
				return _SelectedItem;
			}
			set {
				if (_SelectedItem == value)
					return;

				SetProperty (ref _SelectedItem, value);
			}
		}
		
		FilterViewModel _Filter;
        public FilterViewModel Filter {
            get {
                return _Filter;
            }
            set {
                if (_Filter == value)
                    return;

                SetProperty (ref _Filter, value);
            }
        }
        
        string _SearchText;
        public string SearchText {
            get { 
                return _SearchText;
            }
            set {
                // Ordinal comparison treats a case-only change, such as "a" to "A", as a new
                // value.
                if (string.Equals (_SearchText, value, StringComparison.Ordinal))
                    return;
                    
                SetProperty (ref _SearchText, value);
            }
        }
	}
}
