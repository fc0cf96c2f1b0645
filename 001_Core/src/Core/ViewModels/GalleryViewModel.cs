/*
 * Builds the gallery from the descriptor's MediaGallery when the view loads, and reacts when a
 * tile is picked. ViewLoaded turns each non-empty media list into a titled group of two-wide rows
 * and publishes them through Groups in one assignment. ItemSelectedCommand passes the picked item
 * to ExecuteItemSelectedCommand. That method shows photos in a modal ImageGalleryPage, which it
 * also closes, and sends videos to an app URL handler or to Device.OpenUri.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Pages;
using Core.Services;
using Glad.Api.Models;
using Xamarin.Forms;

namespace Core.ViewModels
{
    /// <summary>
    /// Photos under PhotosTitle and videos under VideosTitle, each in rows of two. A photo opens the
    /// photo viewer over all photos; a video is handed to the app or the system that plays it.
    /// </summary>
    public class GalleryViewModel : ViewPageViewModel<GalleryViewDescriptor>
    {
        private ObservableCollection<GroupItemViewModel<GalleryRowViewModel>> _Groups;
        private Command _ItemSelectedCommand;

        public GalleryViewModel()
        {
        }

        public override void ViewLoaded()
        {
            // Groups are gathered in a plain list first, so the bound collection is built once,
            // with photos ahead of videos.
            var groups = new List<GroupItemViewModel<GalleryRowViewModel>>();

            // An empty list gets no group, so no title stands above nothing.
            if (Model.MediaGallery.Photos.Count > 0)
                groups.Add(new GroupItemViewModel<GalleryRowViewModel> { Title = Model.PhotosTitle, Items = PrepareMediaToGalleryRows(Model.MediaGallery.Photos) });

            if (Model.MediaGallery.Videos.Count > 0)
                groups.Add(new GroupItemViewModel<GalleryRowViewModel> { Title = Model.VideosTitle, Items = PrepareMediaToGalleryRows(Model.MediaGallery.Videos) });

            // Assigning a new collection raises one Groups change rather than one per added group.
            Groups = new ObservableCollection<GroupItemViewModel<GalleryRowViewModel>>(groups);
        }

        private static List<GalleryRowViewModel> PrepareMediaToGalleryRows(List<Media> media)
        {
            // ElementAtOrDefault gives null past the end of a row, so a row holding one media
            // leaves Item2 null.
            return media.GroupSelect(2).Select(row => new GalleryRowViewModel {
                Item1 = row.ElementAtOrDefault(0),
                Item2 = row.ElementAtOrDefault(1)
            }).ToList();
        }

        public ObservableCollection<GroupItemViewModel<GalleryRowViewModel>> Groups
        {
            get { return _Groups; }
            set
            {
                if (_Groups == value) return;

                SetProperty(ref _Groups, value);
            }
        }

        public Command ItemSelectedCommand
        {
            // Created on first read and then kept, so every binding gets the same Command; its
            // parameter is the picked item.
            get { return _ItemSelectedCommand ?? (_ItemSelectedCommand = new Command(async p => await ExecuteItemSelectedCommand(p))); }
        }

        public async Task ExecuteItemSelectedCommand(object p)
        {
            // Anything that is not a Media, null included, is ignored.
            var item = p as Media;
            if (item == null)
                return;

            if (item.MediaType == (short)MediaType.Photo)
            {
                var photos = Model.MediaGallery.Photos;
                var imagePage = (ImageGalleryPage)ViewFactory.CreatePage<ImageGalleryViewModel>((vm, page) => {
                    vm.Images = new ObservableCollection<string>(photos.Select(i => i.Full));
                    // IndexOf searches the same list the Images came from, so the viewer opens on
                    // the picked photo; the third photo gives index 2.
                    vm.SelectedIndex = photos.IndexOf(item);
                });
                // The viewer only raises CloseRequested; popping the modal here is what dismisses
                // it.
                imagePage.CloseRequested += async (sender, e) => {
                    await App.Instance.NavigationPage.Navigation.PopModalAsync();
                };
                await App.Instance.NavigationPage.Navigation.PushModalAsync(imagePage);
            }

            // A media of any other type matches neither branch and does nothing.
            if (item.MediaType == (short)MediaType.Video)
            {
                var appUrlService = DependencyService.Get<IAppUrlService>();
                // A URL that an installed app can handle goes to that app; any other goes through
                // Device.OpenUri.
                if (appUrlService.CanOpenUrl(item.Full))
                {
                    appUrlService.OpenUrl(item.Full);
                }
                else
                {
                    Device.OpenUri(new Uri(item.Full));
                }
            }
        }
    }
}
