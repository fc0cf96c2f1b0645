/*
 * Carries the message text and URL passed to the share service.
 */
using Core.Services;

namespace Core.Models
{
    public class ShareItem
    {
        public ShareItem ()
        {
        }

        public string Message { get; set; }

        public string Url { get; set; }
    }
}
