namespace Glad.Api.Models.Actions
{
    [Action(Type = "view-action")]
    public class ViewAction : BaseAction
    {
        public ViewAction()
        {
        }

        /// <summary>
        /// The view path to load; View, when given, is shown without loading.
        /// </summary>
        public string Path { get; set; }

        public ViewDescriptor View { get; set; }
    }
}
