namespace Glad.Api.Models
{
    /// <summary>
    /// A small map of one point inside a section list; tapping it opens the full map.
    /// </summary>
    [View(Type = "section-view-map-view")]
    public class SectionViewMapViewFragmentDescriptor : ViewFragmentDescriptor
    {
        public SectionViewMapViewFragmentDescriptor()
        {
        }

        public string Title { get; set; }

        public MapPoint Point { get; set; }

        public MapZoomLevel MapZoomLevel { get; set; }
    }
}
