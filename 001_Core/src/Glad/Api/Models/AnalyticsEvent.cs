/*
 * Data for one analytics event; the nullable id, latitude and longitude stay null unless set, so
 * an event may omit them.
 */
namespace Glad.Api.Models
{
    public class AnalyticsEvent
    {
        public AnalyticsEvent()
        {
        }

        public string ActionTag { get; set; }

        public string CategoryTag { get; set; }

        public string Description { get; set; }

        public string ExtraData { get; set; }

        public int? UnderlyingId { get; set; }

        public double? Lat { get; set; }

        public double? Lng { get; set; }
    }
}
