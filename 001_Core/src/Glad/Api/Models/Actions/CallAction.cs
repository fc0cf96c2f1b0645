/*
 * Action dispatched by its "call-action" key, carrying only a PhoneNumber.
 */
namespace Glad.Api.Models.Actions
{
    [Action(Type = "call-action")]
    public class CallAction : BaseAction
    {
        public CallAction()
        {
        }

        public string PhoneNumber { get; set; }
    }
}
