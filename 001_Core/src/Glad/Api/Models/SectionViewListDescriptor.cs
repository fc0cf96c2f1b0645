using System.Collections.Generic;

namespace Glad.Api.Models
{
    /// <summary>
    /// A page of stacked sections; each section is a fragment descriptor with its own renderer.
    /// </summary>
    [View(Type = "section-view-list")]
    public class SectionViewListDescriptor : ViewDescriptor
    {
        public SectionViewListDescriptor()
        {
            // Starts empty rather than null.
            Sections = new List<ViewFragmentDescriptor>();
        }

        public List<ViewFragmentDescriptor> Sections { get; set; }
    }
}
