using System.ComponentModel;
using Core.Data;
using Glad.Api.Models;

namespace Core.ViewModels
{
    /// <summary>
    /// Opens a picked message; coming back to the list reloads it from the server so the message
    /// just read shows as read.
    /// </summary>
    public class MessageListViewModel : ViewPageViewModel<MessagesListViewDescriptor>
    {
        private MessageItem _SelectedItem;

        public MessageListViewModel()
        {
        }

        public MessageItem SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                if (_SelectedItem == value) return;

                SetProperty(ref _SelectedItem, value);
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
