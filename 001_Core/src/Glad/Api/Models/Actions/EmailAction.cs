namespace Glad.Api.Models.Actions
{
    [Action(Type = "email-action")]
    public class EmailAction : BaseAction
    {
        public EmailAction()
        {
        }

        public string To { get; set; }

        public string Subject { get; set; }

        /// <summary>
        /// The body of the e-mail, sent as HTML.
        /// </summary>
        public string Contents { get; set; }
    }
}
