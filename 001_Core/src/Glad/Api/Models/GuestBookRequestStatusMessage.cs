/*
 * Outcome of a guest book request: success flag, success type and error message text.
 */
namespace Glad.Api.Models
{
    public class GuestBookRequestStatusMessage
    {
        public GuestBookRequestStatusMessage()
        {
        }

        public bool Success { get; set; }

        public string SuccessType { get; set; }

        public string ErrorMessage { get; set; }
    }
}
