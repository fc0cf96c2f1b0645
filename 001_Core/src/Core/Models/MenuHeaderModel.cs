/*
 * Holds the side menu header's values as properties that raise changes. Every setter follows one
 * pattern: compare with the backing field, return on equality, otherwise hand the field and value
 * to SetProperty. Nothing is set at construction, so a new header has null strings and
 * AllowAreaSelecting false until values are assigned.
 */
namespace Core.Models
{
    /// <summary>
    /// Top of the side menu: greeting, guest name, weather and place; filled in after it is shown,
    /// so every value raises a change.
    /// </summary>
    public class MenuHeaderModel : ObservableObject
    {
        /// <summary>
        /// The backing fields are written only through their setters' SetProperty calls.
        /// </summary>
        string _Title;
        string _SubTitle;
        string _BackgroundImage;
        string _WeatherIcon;
        string _Temperature;
        string _Location;
        bool _AllowAreaSelecting;

        public MenuHeaderModel ()
        {
        }

        public string Title
        {
            get { return _Title; }
            set
            {
                // String == compares contents, so an equal string held in another instance returns
                // here without calling SetProperty, and so does null over null.
                if (_Title == value)
                    return;

                SetProperty (ref _Title, value);
            }
        }

        public string SubTitle
        {
            get { return _SubTitle; }
            set
            {
                if (_SubTitle == value)
                    return;

                SetProperty (ref _SubTitle, value);
            }
        }

        public string BackgroundImage
        {
            get { return _BackgroundImage; }
            set
            {
                if (_BackgroundImage == value)
                    return;

                SetProperty (ref _BackgroundImage, value);
            }
        }

        public string WeatherIcon
        {
            get { return _WeatherIcon; }
            set
            {
                if (_WeatherIcon == value)
                    return;

                SetProperty (ref _WeatherIcon, value);
            }
        }

        public string Temperature
        {
            get { return _Temperature; }
            set
            {
                if (_Temperature == value)
                    return;

                SetProperty (ref _Temperature, value);
            }
        }

        public string Location
        {
            get { return _Location; }
            set
            {
                if (_Location == value)
                    return;

                SetProperty (ref _Location, value);
            }
        }

        /// <summary>
        /// Any new header property should keep the same check-then-SetProperty pattern, so that an
        /// equal value makes no call.
        /// </summary>
        public bool AllowAreaSelecting
        {
            get { return _AllowAreaSelecting; }
            set
            {
                if (_AllowAreaSelecting == value)
                    return;

                SetProperty (ref _AllowAreaSelecting, value);
            }
        }
    }
}
