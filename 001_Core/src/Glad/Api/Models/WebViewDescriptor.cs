namespace Glad.Api.Models
{
    [View(Type = "web-view")]
    public class WebViewDescriptor : ViewDescriptor
    {
        public WebViewDescriptor()
        {
        }

        /// <summary>
        /// Null until it is set; nothing in this class checks it.
        /// </summary>
        public string Url { get; set; }
    }
}
