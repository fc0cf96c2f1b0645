/*
 * Runs a keyword search for a bound text value through the API client and loads the result into
 * the view model. A view binds SearchValue and triggers SearchKeywordCommand, whose async action
 * awaits ExecuteSearchKeywordCommand.
 */
namespace Core.ViewModels
{
    using Core.Data;
    using Glad.Api.Models;
    using System;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    public class SearchViewModel : ViewModel<ListViewDescriptor>
    {
        private ApiServiceClient service;
        private Command _SearchKeywordCommand;
        private string _SearchValue;

        public SearchViewModel()
        {
            this.service = new ApiServiceClient();
        }

        public Command SearchKeywordCommand
        {
            get
            {
                // The command is created on first read and then reused, so every binding shares
                // one Command instance.
                return _SearchKeywordCommand ?? (_SearchKeywordCommand = new Command(async () =>
                {
                    await ExecuteSearchKeywordCommand();
                }));
            }
        }

        public string SearchValue
        {
            get
            {
                return this._SearchValue;
            }
            set
            {
                // Ordinal comparison is case-sensitive, so changing "abc" to "ABC" still goes
                // through SetProperty.
                if (string.Equals(_SearchValue, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _SearchValue, value, "SearchValue");
            }
        }

        public async Task ExecuteSearchKeywordCommand()
        {
            try
            {
                IsBusy = true;
                // A null or empty SearchValue is passed to the service unchanged.
                ViewFragmentDescriptor = await service.Search(SearchValue);
                ViewLoaded();
                IsBusy = false;
                IsLoaded = true;
            }
            catch (global::Refit.ApiException ex)
            {
                // Refit API failures go to HandleApiException together with the current Path. Any
                // other exception falls through to the general handler below.
                HandleApiException(ex, Path);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
    }
}
