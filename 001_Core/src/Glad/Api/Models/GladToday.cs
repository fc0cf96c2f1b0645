/*
 * Message for a phase of stay, plus a link URL and the link's title.
 */
namespace Glad.Api.Models
{
    public class GladToday
    {
        public GladToday()
        {
        }

        public PhaseOfStayEnum PhaseOfStay { get; set; }

        public string Message { get; set; }

        public string Url { get; set; }

        public string UrlTitle { get; set; }
    }
}
