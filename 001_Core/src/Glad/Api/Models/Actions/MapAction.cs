namespace Glad.Api.Models.Actions
{
    [Action(Type = "map-action")]
    public class MapAction : BaseAction
    {
        public MapAction()
        {
        }

        /// <summary>
        /// When set, a notice that there is nothing to map is shown instead of the map.
        /// </summary>
        public bool ShowEmptyMapNotice { get; set; }

        public MapPoint[] Points { get; set; }

        /// <summary>
        /// The points of the current filter; preferred over Points when there are any.
        /// </summary>
        public MapPoint[] FilteredPoints { get; set; }

        public MapZoomLevel MapZoomLevel { get; set; }
    }
}
