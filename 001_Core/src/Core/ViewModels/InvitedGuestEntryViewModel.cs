using System;
using System.Threading.Tasks;
using Core.Data;
using Glad.Api.Models;
using Refit;
using Xamarin.Forms;

namespace Core.ViewModels
{
    /// <summary>
    /// Invitation form: sends the guest's names and e-mail to the server. A contact picked on the
    /// contacts page arrives by the "InvitedGuestLoadedFromContacts" message and fills the fields.
    /// </summary>
    public class InvitedGuestEntryViewModel : ViewModel
    {
        private const string AlertTitle = "Invite a guest";

        private string _FirstName;
        private string _LastName;
        private string _Email;
        private Command _FromContactsCommand;
        private Command _SubmitCommand;

        public InvitedGuestEntryViewModel()
        {
            // The contacts page sends itself; the picked guest is on its InvitedGuestEntryFromContacts.
            MessagingCenter.Subscribe<InvitedGuestsSelectFromContactsViewModel>(this, "InvitedGuestLoadedFromContacts", sender => {
                var entry = sender.InvitedGuestEntryFromContacts;
                FirstName = entry.FirstName;
                LastName = entry.LastName;
                Email = entry.Email;
            });
        }

        public string FirstName
        {
            get { return _FirstName; }
            set
            {
                if (_FirstName == value) return;

                SetProperty(ref _FirstName, value);
            }
        }

        public string LastName
        {
            get { return _LastName; }
            set
            {
                if (_LastName == value) return;

                SetProperty(ref _LastName, value);
            }
        }

        public string Email
        {
            get { return _Email; }
            set
            {
                if (_Email == value) return;

                SetProperty(ref _Email, value);
            }
        }

        public Command FromContactsCommand
        {
            get { return _FromContactsCommand ?? (_FromContactsCommand = new Command(async () => await ExecuteFromContactsCommand())); }
        }

        public Command SubmitCommand
        {
            get { return _SubmitCommand ?? (_SubmitCommand = new Command(async () => await ExecuteSubmitCommand())); }
        }

        public async Task ExecuteFromContactsCommand()
        {
            var contactsPage = ViewFactory.CreatePage<InvitedGuestsSelectFromContactsViewModel>();

            await App.Instance.PushPageAsync(contactsPage);
        }

        /// <summary>
        /// An invitation without a first name, a last name or an e-mail is not sent. After a
        /// successful send the form closes and the list it came from reloads; after a refusal it
        /// stays so the guest can correct it.
        /// </summary>
        public async Task ExecuteSubmitCommand()
        {
            var request = new InvitedGuestRequest
            {
                FirstName = FirstName,
                LastName = LastName,
                Email = Email
            };

            if (!request.IsValid())
            {
                await DisplayAlert(AlertTitle, "Please enter the guest's first name, last name and e-mail address.");
                return;
            }

            IsBusy = true;

            try
            {
                var status = await new ApiServiceClient().SubmitInvitedGuest(request);

                IsBusy = false;

                if (status.Success)
                {
                    await DisplayAlert(AlertTitle, string.Format("{0} {1} has been invited.", FirstName, LastName));
                    await await App.BeginInvokeOnMainThreadAsync(() => App.Instance.NavigationPage.Navigation.PopAsync());
                }
                else
                {
                    await DisplayAlert(AlertTitle, status.ErrorMessage);
                }
            }
            catch (ApiException exception)
            {
                HandleApiException(exception, Path);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }
    }
}
