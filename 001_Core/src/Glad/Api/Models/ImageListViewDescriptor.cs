using System.Collections.Generic;

namespace Glad.Api.Models
{
    [View(Type = "image-list")]
    public class ImageListViewDescriptor : ViewDescriptor
    {
        public ImageListViewDescriptor()
        {
            // Starts empty rather than null.
            Items = new List<ListItem>();
        }

        /// <summary>
        /// Settable to null after construction, so readers cannot count on it being empty rather
        /// than null.
        /// </summary>
        public List<ListItem> Items { get; set; }
    }
}
