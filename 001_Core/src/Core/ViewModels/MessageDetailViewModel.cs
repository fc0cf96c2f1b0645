using System;
using Core.Data;
using Glad.Api.Models;
using Refit;

namespace Core.ViewModels
{
    /// <summary>
    /// Shows one message and marks it read on the server as soon as it is shown.
    /// </summary>
    public class MessageDetailViewModel : ViewModel<MessageDetailViewDescriptor>
    {
        public MessageDetailViewModel()
        {
        }

        public override async void ViewLoaded()
        {
            base.ViewLoaded();

            try
            {
                await new ApiServiceClient().MarkMessageAsRead(Model.ReadPath);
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
