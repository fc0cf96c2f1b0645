using System;
using System.Threading.Tasks;
using Core.Data;
using Glad.Api.Models;
using Glad.Api.Models.Actions;
using Refit;
using Xamarin.Forms;

namespace Core.ViewModels
{
    /// <summary>
    /// Invited guests: removing one asks the server and reloads the list; inviting opens the
    /// invitation form, and the list reloads when it shows again.
    /// </summary>
    public class InvitedGuestsListViewModel : ViewPageViewModel<InvitedGuestsListViewDescriptor>
    {
        private Command _RemoveCommand;
        private Command _InviteCommand;

        public InvitedGuestsListViewModel()
        {
        }

        public Command RemoveCommand
        {
            get { return _RemoveCommand ?? (_RemoveCommand = new Command(async p => await ExecuteRemoveCommand(p as RemoveInviteAction))); }
        }

        public Command InviteCommand
        {
            get { return _InviteCommand ?? (_InviteCommand = new Command(async () => await ExecuteInviteCommand())); }
        }

        public async Task ExecuteRemoveCommand(RemoveInviteAction action)
        {
            try
            {
                await new ApiServiceClient().Delete(action.Url);
            }
            catch (ApiException exception)
            {
                HandleApiException(exception, Path);
                return;
            }
            catch (Exception exception)
            {
                HandleException(exception);
                return;
            }

            await ExecuteRefreshCommand();
        }

        public async Task ExecuteInviteCommand()
        {
            var entryPage = ViewFactory.CreatePage<InvitedGuestEntryViewModel>((vm, page) => {
                page.Title = "Invite a guest";
            });

            await App.Instance.PushPageAsync(entryPage);
        }

        public override async void ViewActivating()
        {
            base.ViewActivating();

            // Offline a refresh would replace the list and its cached copy with nothing.
            if (await ApiServiceClient.IsConnected())
                await ExecuteRefreshCommand();
        }
    }
}
