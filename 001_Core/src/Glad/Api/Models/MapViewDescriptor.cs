using Glad.Api.Models.Actions;

namespace Glad.Api.Models
{
    /// <summary>
    /// A map of points; it opens on Center when given, else on the first point.
    /// </summary>
    [View(Type = "map-view")]
    public class MapViewDescriptor : ViewDescriptor
    {
        public MapViewDescriptor()
        {
        }

        public MapPoint Center { get; set; }

        public MapPoint[] Points { get; set; }

        public MapZoomLevel MapZoomLevel { get; set; }
    }

    public class MapPoint
    {
        public MapPoint()
        {
        }

        public double Lat { get; set; }

        public double Lng { get; set; }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        /// <summary>
        /// Runs when the point's title is tapped on the map.
        /// </summary>
        public BaseAction Action { get; set; }
    }

    /// <summary>
    /// The radius the map shows around its centre.
    /// </summary>
    public class MapZoomLevel
    {
        public MapZoomLevel()
        {
        }

        public double Miles { get; set; }
    }
}
