using System;
using Newtonsoft.Json;

namespace Glad.Api.Models.Actions
{
    /// <summary>
    /// The Type string is the key the server sends to select this action class.
    /// </summary>
    [Action(Type = "facebook-action")]
    public class FacebookAction : BaseAction
    {
        /// <summary>
        /// Defaults set here apply to every Facebook action before any server values are applied.
        /// </summary>
        public FacebookAction()
        {
            this.Icon = "facebook";
            // Analytics events for this action are tagged with the Facebook feed tag.
            this.Track = new AnalyticsEvent { ActionTag = ApiActions.FacebookFeed };
        }

        /// <summary>
        /// The post data to be posted to facebook
        /// </summary>
        public FacebookFeedData PostData { get; set; }
    }

    /// <summary>
    /// These look like able to be a dictionary, but this is how it has to be structured for the android and iOS Facebook SDKs.
    /// </summary>
    public class FacebookFeedData
    {
        /// <summary>
        /// The fields are kept as separate properties so that each SDK gets its named field.
        /// </summary>
        public FacebookFeedData()
        { }

        public string Link { get; set; }
        public string Name { get; set; }
        public string Message { get; set; }
        public string Caption { get; set; }
        public string Picture { get; set; }
        public string Description { get; set; }
    }
}
