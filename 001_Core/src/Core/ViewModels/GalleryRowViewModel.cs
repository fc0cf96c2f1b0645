using Glad.Api.Models;

namespace Core.ViewModels
{
    /// <summary>
    /// One gallery row of two media; Item2 is null when a group has an odd count.
    /// </summary>
    public class GalleryRowViewModel : ObservableObject
    {
        private Media _Item1;
        private Media _Item2;

        public GalleryRowViewModel()
        {
        }

        public Media Item1
        {
            get { return _Item1; }
            set
            {
                if (_Item1 == value) return;

                SetProperty(ref _Item1, value);
            }
        }

        public Media Item2
        {
            get { return _Item2; }
            set
            {
                if (_Item2 == value) return;

                SetProperty(ref _Item2, value);
            }
        }
    }
}
