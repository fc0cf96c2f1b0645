using System;
using System.Globalization;
using System.Threading.Tasks;
using Core.Data;
using Core.Services;
using Glad.Api.Models;
using Refit;
using Xamarin.Forms;

namespace Core.ViewModels
{
    /// <summary>
    /// The guest book form, both as the page for a new entry and as the view of a
    /// guest-book-edit-view that shows the guest's own entry for editing. The photo is optional and
    /// is sent with the entry.
    /// </summary>
    public class GuestBookEntryViewModel : ViewModel
    {
        private const float PhotoCompression = 0.8f;
        private const int PhotoQuality = 80;
        private const int PhotoWidth = 1024;
        private const int PhotoHeight = 1024;
        private const string AlertTitle = "Guest book";

        private GuestBookEntry _Entry;
        private PhotoResult _Photo;
        private string _ListPath;
        private Command _PickPhotoCommand;
        private Command _SubmitCommand;

        public GuestBookEntryViewModel()
        {
            Entry = new GuestBookEntry();
        }

        public GuestBookEntry Entry
        {
            get { return _Entry; }
            set
            {
                if (_Entry == value) return;

                SetProperty(ref _Entry, value);
            }
        }

        /// <summary>
        /// The photo picked for this entry, if any.
        /// </summary>
        public PhotoResult Photo
        {
            get { return _Photo; }
            set
            {
                if (_Photo == value) return;

                SetProperty(ref _Photo, value);
            }
        }

        /// <summary>
        /// The guest book list the form was opened from; its cached copy is dropped once the entry
        /// is sent.
        /// </summary>
        public string ListPath
        {
            get { return _ListPath; }
            set
            {
                if (_ListPath == value) return;

                SetProperty(ref _ListPath, value);
            }
        }

        public Command PickPhotoCommand
        {
            get { return _PickPhotoCommand ?? (_PickPhotoCommand = new Command(async () => await ExecutePickPhotoCommand())); }
        }

        public Command SubmitCommand
        {
            get { return _SubmitCommand ?? (_SubmitCommand = new Command(async () => await ExecuteSubmitCommand())); }
        }

        /// <summary>
        /// As the view of a guest-book-edit-view the form starts from the guest's own entry.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            var model = ViewFragmentDescriptor as GuestBookEditViewDescriptor;
            if (model != null)
            {
                Entry = new GuestBookEntry
                {
                    Image = model.ImagePath.HasValue() ? ImageSource.FromUri(new Uri(model.ImagePath)) : null,
                    Title = model.Title,
                    HomeTown = model.HomeTown,
                    Message = model.Message,
                    Experience = model.ExperienceRating,
                    Property = model.PropertyRating,
                    Value = model.ValueRating
                };
            }
        }

        public async Task ExecutePickPhotoCommand()
        {
            var photo = await DependencyService.Get<IPhotoPicker>().PickPhotoAsync(PhotoCompression);

            // Nothing picked: the entry keeps the photo it had.
            if (photo == null)
                return;

            // A compression service is not on every device; without one the picked file is sent
            // as it is.
            var compressionService = DependencyService.Get<ICompressionService>();
            if (compressionService != null)
            {
                photo = new PhotoResult { FilePath = await compressionService.CompressImageAsync(photo.FilePath, PhotoQuality, PhotoWidth, PhotoHeight) };
            }

            Photo = photo;
            Entry.Image = ImageSource.FromFile(photo.FilePath);
        }

        /// <summary>
        /// An entry without a title or a message is not sent. After a successful send the form
        /// closes; after a refusal it stays so the guest can correct it.
        /// </summary>
        public async Task ExecuteSubmitCommand()
        {
            var request = new GuestBookRequest
            {
                Title = Entry.Title,
                HomeTown = Entry.HomeTown,
                Message = Entry.Message,
                Experience = Entry.Experience.ToString(CultureInfo.InvariantCulture),
                Property = Entry.Property.ToString(CultureInfo.InvariantCulture),
                Value = Entry.Value.ToString(CultureInfo.InvariantCulture)
            };

            if (!request.IsValid())
            {
                await DisplayAlert(AlertTitle, "Please write a title and a message before you send your entry.");
                return;
            }

            IsBusy = true;

            try
            {
                GuestBookRequestStatusMessage status;

                // As the edit view the form has no list path; its own view is the cached copy to
                // drop then.
                using (var photoStream = Photo != null ? Photo.GetStream() : null)
                {
                    status = await new ApiServiceClient().SubmitGuestbook(ListPath ?? Path, request, photoStream);
                }

                IsBusy = false;

                if (status.Success)
                {
                    await DisplayAlert(AlertTitle, "Thank you! Your entry has been saved.");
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
