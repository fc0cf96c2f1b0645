using System.Reflection;

namespace Glad.Api.Models.Actions
{
    /// <summary>
    /// Base of every server action; ActionHandler dispatches on Type.
    /// </summary>
    public class BaseAction
    {
        public BaseAction()
        {
            // An action made in code (such as the map's directions button) carries the key of its own
            // Action attribute, so ActionHandler can dispatch it; one read from JSON gets the server's value.
            Type = GetType().GetCustomAttribute<ActionAttribute>(false)?.Type;
        }

        public string Type { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Title of the page the action opens; the action's Title is used when it is not given.
        /// </summary>
        public string PathTitle { get; set; }

        public string Icon { get; set; }

        /// <summary>
        /// Analytics event recorded after the action runs.
        /// </summary>
        public AnalyticsEvent Track { get; set; }
    }
}
