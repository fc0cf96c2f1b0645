namespace Glad.Api.Models.Actions
{
    [Action(Type = "external-map-action")]
    public class ExternalMapAction : BaseAction
    {
        public ExternalMapAction()
        {
        }

        /// <summary>
        /// The place handed to the external maps app; its own Title wins over the action Title.
        /// </summary>
        public MapPoint Point { get; set; }
    }
}
