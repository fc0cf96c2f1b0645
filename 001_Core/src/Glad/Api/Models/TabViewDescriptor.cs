using System.Collections.Generic;

namespace Glad.Api.Models
{
    /// <summary>
    /// One tab per child view; SelectedTabIndex is the tab that opens first.
    /// </summary>
    [View(Type = "tab-view")]
    public class TabViewDescriptor : ViewDescriptor
    {
        public TabViewDescriptor()
        {
            // Starts empty rather than null.
            Views = new List<ViewDescriptor>();
        }

        public List<ViewDescriptor> Views { get; set; }

        public int SelectedTabIndex { get; set; }
    }
}
