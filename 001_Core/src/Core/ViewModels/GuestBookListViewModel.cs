using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Core.Data;
using Glad.Api.Models;
using Refit;
using Xamarin.Forms;

namespace Core.ViewModels
{
    /// <summary>
    /// Guest book list: opens a picked entry, and offers signing or editing as the stay's guest
    /// book status allows. Coming back to the list reloads it and the stay, so a new or changed
    /// entry and the new status show.
    /// </summary>
    public class GuestBookListViewModel : ViewPageViewModel<GuestBookListViewDescriptor>
    {
        private GuestBookItem _SelectedItem;
        private bool _CanSign;
        private bool _CanEdit;
        private string _SignTitle;
        private string _EditTitle;
        private Command _SignCommand;
        private Command _EditCommand;

        public GuestBookListViewModel()
        {
        }

        public GuestBookItem SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                if (_SelectedItem == value) return;

                SetProperty(ref _SelectedItem, value);
            }
        }

        public bool CanSign
        {
            get { return _CanSign; }
            set
            {
                if (_CanSign == value) return;

                SetProperty(ref _CanSign, value);
            }
        }

        public bool CanEdit
        {
            get { return _CanEdit; }
            set
            {
                if (_CanEdit == value) return;

                SetProperty(ref _CanEdit, value);
            }
        }

        public string SignTitle
        {
            get { return _SignTitle; }
            set
            {
                if (_SignTitle == value) return;

                SetProperty(ref _SignTitle, value);
            }
        }

        public string EditTitle
        {
            get { return _EditTitle; }
            set
            {
                if (_EditTitle == value) return;

                SetProperty(ref _EditTitle, value);
            }
        }

        public Command SignCommand
        {
            get { return _SignCommand ?? (_SignCommand = new Command(async () => await ExecuteSignCommand())); }
        }

        public Command EditCommand
        {
            get { return _EditCommand ?? (_EditCommand = new Command(async () => await ExecuteEditCommand())); }
        }

        /// <summary>
        /// The entry form gets this list's path, so sending an entry drops the cached list.
        /// </summary>
        public async Task ExecuteSignCommand()
        {
            var entryPage = ViewFactory.CreatePage<GuestBookEntryViewModel>((vm, page) => {
                vm.ListPath = Path;
                page.Title = SignTitle;
            });

            await App.Instance.PushPageAsync(entryPage);
        }

        public async Task ExecuteEditCommand()
        {
            await PushViewPageAsync(Model.EditPath, EditTitle);
        }

        /// <summary>
        /// On a refresh the stay is fetched again too, since signing changes its guest book
        /// status.
        /// </summary>
        public override async void ViewLoaded()
        {
            base.ViewLoaded();

            try
            {
                var myStay = await IdentityContext.Current.GetMyStay(IsRefreshing);

                SignTitle = myStay.GetResource("leave_a_review");
                EditTitle = myStay.GetResource("edit_your_review");
                CanSign = myStay.CurrentGuestBookStatus == GuestBookStatusEnum.AllowSigning;
                CanEdit = myStay.CurrentGuestBookStatus == GuestBookStatusEnum.AlreadySignedEditAllowed;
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

        public override async void ViewActivating()
        {
            base.ViewActivating();

            // Offline a refresh would replace the list and its cached copy with nothing.
            if (await ApiServiceClient.IsConnected())
                await ExecuteRefreshCommand();
        }

        protected override async void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Clearing the selection raises this again with null, which the null check skips.
            if (e.PropertyName == nameof(SelectedItem) && SelectedItem != null)
            {
                await PushViewPageAsync(SelectedItem.Path, SelectedItem.Title);

                SelectedItem = null;
            }
        }
    }
}
