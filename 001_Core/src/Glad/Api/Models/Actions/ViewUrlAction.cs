namespace Glad.Api.Models.Actions
{
    [Action(Type = "url-action")]
    public class ViewUrlAction : BaseAction
    {
        public ViewUrlAction()
        {
        }

        /// <summary>
        /// The web address opened in the app's web page.
        /// </summary>
        public string Url { get; set; }
    }
}
