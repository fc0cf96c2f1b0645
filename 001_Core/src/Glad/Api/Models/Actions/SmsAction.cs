/*
 * Action dispatched by its "sms-action" key, carrying To and Contents strings.
 */
namespace Glad.Api.Models.Actions
{
    [Action(Type = "sms-action")]
    public class SmsAction : BaseAction
    {
        public SmsAction()
        {
        }

        public string To { get; set; }

        public string Contents { get; set; }
    }
}
