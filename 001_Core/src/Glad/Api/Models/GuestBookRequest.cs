/*
 * Guest book submission model plus a validity check that requires only a non-blank Title and
 * Message; IsValid ignores the other fields.
 */
namespace Glad.Api.Models
{
    public static class GuestBookRequestExtensions
    {
        /// <summary>
        /// A null request returns false. Blank means null, empty or whitespace-only, so Title "Hi"
        /// with Message "  " is invalid.
        /// </summary>
        public static bool IsValid(this GuestBookRequest guestBookRequest)
        {
            if (guestBookRequest == null)
            {
                return false;
            }

            if (!guestBookRequest.Title.HasValue() || !guestBookRequest.Message.HasValue())
            {
                return false;
            }

            return true;
        }

        private static bool HasValue(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }
    }

    public class GuestBookRequest
    {
        public GuestBookRequest()
        {
        }

        public string Experience { get; set; }

        public string Property { get; set; }

        public string Value { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public string Image { get; set; }

        public string HomeTown { get; set; }
    }
}
