using System.Collections.Generic;

namespace Glad.Api.Models
{
    [View(Type = "walkthrough-view")]
    public class WalkthroughViewDescriptor : ViewDescriptor
    {
        public WalkthroughViewDescriptor()
        {
            // Starts empty rather than null.
            Pages = new List<WalkthroughPage>();
        }

        public List<WalkthroughPage> Pages { get; set; }
    }

    /// <summary>
    /// One page of the walkthrough: an image, a title and an HTML body.
    /// </summary>
    public class WalkthroughPage
    {
        public WalkthroughPage()
        {
        }

        public string Thumb { get; set; }

        public string Title { get; set; }

        public string Body { get; set; }
    }
}
