using System.Collections.Generic;

namespace Glad.Api.Models
{
    /// <summary>
    /// The guest's stay as the server describes it: texts and paths by key, the counts, flags for
    /// the menu, weather and the rental's location.
    /// </summary>
    public class MyStay
    {
        public MyStay()
        {
            // Both dictionaries start empty, but the setters accept null, which the getters below
            // allow for.
            Resources = new Dictionary<string, string>();
            PathResources = new Dictionary<string, string>();
        }

        public string Alias { get; set; }

        public Dictionary<string, string> Resources { get; set; }

        public Dictionary<string, string> PathResources { get; set; }

        public GuestBookStatusEnum CurrentGuestBookStatus { get; set; }

        /// <summary>
        /// Counts, PropertyManager, Weather, Guest and Rental stay null when absent from the data.
        /// </summary>
        public MyStayCounts Counts { get; set; }

        public bool ShowHighLights { get; set; }

        public PropertyManagerInfo PropertyManager { get; set; }

        public bool HideLocalSuggestionsContent { get; set; }

        public bool HideOurRentals { get; set; }

        public bool ShowAppFeedBackOnMenu { get; set; }

        /// <summary>
        /// Not set up in the constructor, so it stays null unless the server sends it.
        /// </summary>
        public List<MenuItem> MenuItems { get; set; }

        public string AppFeedBackIcon { get; set; }

        public string AppFeedBackTitle { get; set; }

        public string AppFeedBackFormUrl { get; set; }

        public WeatherInfo Weather { get; set; }

        public GuestInfo Guest { get; set; }

        public RentalInfo Rental { get; set; }

        public bool AllowAreaSelecting { get; set; }

        public string GetResource(string key)
        {
            string value;
            // Gives null, not an exception, for a missing key or a null dictionary. A null key
            // still throws from TryGetValue.
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;

            return null;
        }

        public string GetPathResource(string key)
        {
            string value;
            // Same rules as GetResource, applied to the path keys.
            if (PathResources != null && PathResources.TryGetValue(key, out value))
                return value;

            return null;
        }
    }

    public class MyStayCounts
    {
        public int GuestReviews { get; set; }

        public int Favorites { get; set; }
    }

    public class PropertyManagerInfo
    {
        public string Name { get; set; }
    }

    public class WeatherInfo
    {
        public WeatherDataPoint Currently { get; set; }

        public string BackgroundImage { get; set; }
    }

    public class WeatherDataPoint
    {
        public string Icon { get; set; }

        public string Summary { get; set; }

        public double Temperature { get; set; }
    }

    public class GuestInfo
    {
        public string First { get; set; }

        public string Last { get; set; }
    }

    public class RentalInfo
    {
        public RentalLocation Location { get; set; }
    }

    public class RentalLocation
    {
        public string City { get; set; }

        public string Region { get; set; }
    }
}
