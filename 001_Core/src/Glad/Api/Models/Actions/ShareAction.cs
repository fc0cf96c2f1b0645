/*
 * Action dispatched by its "share-action" key, carrying a Message and a Url.
 */
namespace Glad.Api.Models.Actions
{
    [Action(Type = "share-action")]
    public class ShareAction : BaseAction
    {
        public ShareAction()
        {
        }

        public string Message { get; set; }

        public string Url { get; set; }
    }
}
