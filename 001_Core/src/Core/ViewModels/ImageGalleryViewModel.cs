/*
 * Backs a full-screen viewer that steps through a list of image strings by index. Images and
 * SelectedIndex are the only stored state. CurrentImage and Position are computed from them and
 * refreshed by OnPropertyChanged whenever either changes. Next and Previous move the index within
 * the list bounds. Close only raises CloseRequested and leaves dismissal to the subscriber, which
 * in GalleryViewModel pops the modal.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;

namespace Core.ViewModels
{
    /// <summary>
    /// Full-screen photo viewer: pages through Images starting at SelectedIndex; closing is left to
    /// whoever showed the page, through CloseRequested.
    /// </summary>
    public class ImageGalleryViewModel : ViewModel
    {
        private ObservableCollection<string> _Images;
        /// <summary>
        /// The setter does not clamp this; a value outside Images, such as -1, just makes
        /// CurrentImage null.
        /// </summary>
        private int _SelectedIndex;
        private Command _NextCommand;
        private Command _PreviousCommand;
        private Command _CloseCommand;

        public ImageGalleryViewModel()
        {
        }

        public event EventHandler CloseRequested;

        public ObservableCollection<string> Images
        {
            get { return _Images; }
            set
            {
                if (_Images == value) return;

                SetProperty(ref _Images, value);
            }
        }

        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                if (_SelectedIndex == value) return;

                SetProperty(ref _SelectedIndex, value);
            }
        }

        public string CurrentImage
        {
            get { return Images != null && SelectedIndex >= 0 && SelectedIndex < Images.Count ? Images[SelectedIndex] : null; }
        }

        /// <summary>
        /// The place of the current photo, e.g. "2 / 5".
        /// </summary>
        public string Position
        {
            // Counts from one, so with 5 images index 4 shows "5 / 5"; an empty or missing list
            // shows nothing.
            get { return Images != null && Images.Count > 0 ? string.Format("{0} / {1}", SelectedIndex + 1, Images.Count) : string.Empty; }
        }

        public Command NextCommand
        {
            get { return _NextCommand ?? (_NextCommand = new Command(ExecuteNextCommand)); }
        }

        public Command PreviousCommand
        {
            get { return _PreviousCommand ?? (_PreviousCommand = new Command(ExecutePreviousCommand)); }
        }

        public Command CloseCommand
        {
            get { return _CloseCommand ?? (_CloseCommand = new Command(ExecuteCloseCommand)); }
        }

        public void ExecuteNextCommand()
        {
            // Stops at the last photo: with 5 images the index goes no further than 4.
            if (SelectedIndex < Images.Count - 1)
                SelectedIndex++;
        }

        public void ExecutePreviousCommand()
        {
            // Stops at 0, so Previous on the first photo does nothing.
            if (SelectedIndex > 0)
                SelectedIndex--;
        }

        public void ExecuteCloseCommand()
        {
            // With no subscriber nothing happens and the page stays.
            CloseRequested?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // The shown photo and its place follow both the list and the index.
            if (e.PropertyName == nameof(Images) || e.PropertyName == nameof(SelectedIndex))
            {
                // Adding items to the current collection raises no Images change, so these two
                // follow only a replaced list or a new index.
                NotifyPropertyChanged(nameof(CurrentImage));
                NotifyPropertyChanged(nameof(Position));
            }
        }
    }
}
