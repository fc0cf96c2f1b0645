using System.Collections.Generic;

namespace Glad.Api.Models
{
    /// <summary>
    /// Weather screen: the conditions now and a few days ahead.
    /// </summary>
    [View(Type = "weather-view")]
    public class WeatherViewDescriptor : ViewDescriptor
    {
        public WeatherViewDescriptor()
        {
            // Starts empty rather than null.
            Daily = new List<WeatherDay>();
        }

        public WeatherDataPoint Currently { get; set; }

        public List<WeatherDay> Daily { get; set; }
    }

    public class WeatherDay
    {
        public WeatherDay()
        {
        }

        /// <summary>
        /// Name of the day as the server words it ("Monday").
        /// </summary>
        public string Day { get; set; }

        public string Icon { get; set; }

        public string Summary { get; set; }

        public double TemperatureHigh { get; set; }

        public double TemperatureLow { get; set; }
    }
}
