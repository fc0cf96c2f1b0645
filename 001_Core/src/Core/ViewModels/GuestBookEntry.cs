/*
 * Holds the guest book form's editable state and raises one change notification per property, so
 * bound views follow edits. GuestBookEntryViewModel fills it from an existing entry when shown as
 * the edit view. It swaps Image when a photo is picked and reads the texts and ratings into a
 * GuestBookRequest on submit.
 */
using Xamarin.Forms;

namespace Core.ViewModels
{
    /// <summary>
    /// What the guest book form edits: the photo shown, the texts, and the three ratings as the
    /// star views give them (0 to 5).
    /// </summary>
    public class GuestBookEntry : ObservableObject
    {
        /// <summary>
        /// Comes from a remote URI for an existing entry or from a local file for a newly picked
        /// photo; it is only for display, since the view model keeps the photo that is sent.
        /// </summary>
        private ImageSource _Image;
        private string _Title;
        private string _HomeTown;
        private string _Message;
        /// <summary>
        /// The three ratings stay ints here and become invariant-culture strings only when the
        /// request is built.
        /// </summary>
        private int _Experience;
        private int _Property;
        private int _Value;

        public GuestBookEntry()
        {
        }

        public ImageSource Image
        {
            get { return _Image; }
            set
            {
                if (_Image == value) return;

                SetProperty(ref _Image, value);
            }
        }

        public string Title
        {
            get { return _Title; }
            set
            {
                if (_Title == value) return;

                SetProperty(ref _Title, value);
            }
        }

        public string HomeTown
        {
            get { return _HomeTown; }
            set
            {
                if (_HomeTown == value) return;

                SetProperty(ref _HomeTown, value);
            }
        }

        public string Message
        {
            get { return _Message; }
            set
            {
                if (_Message == value) return;

                SetProperty(ref _Message, value);
            }
        }

        public int Experience
        {
            get { return _Experience; }
            set
            {
                if (_Experience == value) return;

                SetProperty(ref _Experience, value);
            }
        }

        public int Property
        {
            get { return _Property; }
            set
            {
                if (_Property == value) return;

                SetProperty(ref _Property, value);
            }
        }

        public int Value
        {
            get { return _Value; }
            set
            {
                if (_Value == value) return;

                SetProperty(ref _Value, value);
            }
        }
    }
}
