/*
 * Shows a grouped media gallery and opens a tapped item. ViewLoaded turns each group of the page
 * Model into a titled GroupItemViewModel whose rows hold up to two media, then replaces Groups
 * with a new collection. ItemSelectedCommand passes the tapped Media to
 * ExecuteItemSelectedCommand. Photos open a modal image gallery over every photo in all groups,
 * and videos open their Full URL.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Glad.Api.Models;
using Xamarin.Forms;
using Core.Pages;
using Plugin.Geolocator.Abstractions;
using Core.Services;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Core.ViewModels
{
    public class GroupGalleryViewModel : ViewPageViewModel<GroupGalleryViewDescriptor>
    {
        private ObservableCollection<GroupItemViewModel<GalleryRowViewModel>> _Groups;
        private Command _ItemSelectedCommand;

        public GroupGalleryViewModel()
        {
        }

        public override void ViewLoaded()
        {
            var list = new List<Tuple<string, List<GalleryRowViewModel>>>();

            foreach (var galleryGroup in Model.Groups) {
                var title = galleryGroup.Title;
                var rows = PrepareMediaToGalleryRows(galleryGroup.Items);
                list.Add(new Tuple<string, List<GalleryRowViewModel>>(title, rows));
            }

            var groups = list.Select(g => new GroupItemViewModel<GalleryRowViewModel> { Title = g.Item1, Items = g.Item2 }).ToList();

            Groups = new ObservableCollection<GroupItemViewModel<GalleryRowViewModel>>(groups);
        }

        private static List<GalleryRowViewModel> PrepareMediaToGalleryRows(List<Media> media) 
        {
            var mediaRows = new List<GalleryRowViewModel>();

            // Each sequence that GroupSelect(2) yields becomes one row built from its first two
            // elements. When the second element is absent, Item2 is left at its default.
            IEnumerable<IEnumerable<Media>> items = media.GroupSelect(2);
            foreach (var row in items) {
                var galleryRow = new GalleryRowViewModel {
                    Item1 = row.ElementAtOrDefault(0),
                    Item2 = row.ElementAtOrDefault(1)
                };

                mediaRows.Add(galleryRow);
            }

            return mediaRows;
        }

        public ObservableCollection<GroupItemViewModel<GalleryRowViewModel>> Groups
        {
            get { return _Groups; }
            set
            {
                // Assigning the same collection instance again raises no change notification.
                if (_Groups == value) return;

                SetProperty(ref _Groups, value, "Groups");
            }
        }

        public Command ItemSelectedCommand {
            // Created on first access and reused afterwards.
            get { return _ItemSelectedCommand ?? (_ItemSelectedCommand = new Command(async p => await ExecuteItemSelectedCommand(p))); }
        }

        public async Task ExecuteItemSelectedCommand(object p)
        {
            // Parameters that are not Media are ignored.
            var item = p as Media;
            if (item != null) {
                // Photos are gathered across all groups in group order, so the viewer can page
                // between groups. For example, with groups [photo A, video V] and [photo B],
                // tapping B gives Images [A.Full, B.Full] and SelectedIndex 1.
                var allPhotoItems = Model.Groups.SelectMany(g => g.Items).Where(m => m.MediaType == (short)MediaType.Photo).ToList();
                // Any media type other than a photo or a video does nothing.
                if (item.MediaType == (short)MediaType.Photo) {
                    var imagePage = (ImageGalleryPage)ViewFactory.CreatePage<ImageGalleryViewModel>((vm, page) => {
                        vm.Images = new ObservableCollection<string>(allPhotoItems.Select(i => i.Full).ToList());
                        vm.SelectedIndex = allPhotoItems.IndexOf(item);
                    });
                    // When the viewer asks to close, the modal it was pushed as is popped.
                    imagePage.CloseRequested += async (sender, e) => {
                        await Navigation.PopModalAsync();
                    };
                    await Navigation.PushModalAsync(imagePage);
                }

                if (item.MediaType == (short)MediaType.Video) {
                    // Uses the app URL service when it reports that it can open the URL. Otherwise
                    // it falls back to the system handler through Device.OpenUri.
                    var appUrlService = DependencyService.Get<IAppUrlService>();
                    if (appUrlService.CanOpenUrl(item.Full)) {
                        appUrlService.OpenUrl(item.Full);
                    }
                    else {
                        Device.OpenUri(new Uri(item.Full));
                    }
                }
            }
        }
    }
}
