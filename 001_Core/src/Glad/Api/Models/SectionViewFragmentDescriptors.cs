using System.Collections.Generic;
using Glad.Api.Models.Actions;

namespace Glad.Api.Models
{
    /// <summary>
    /// Each Type string below maps a server section kind to its section view.
    /// </summary>
    [View(Type = "section-view-list-section")]
    public class SectionViewListSectionFragmentDescriptor : ViewFragmentDescriptor
    {
        public SectionViewListSectionFragmentDescriptor()
        {
            // Starts empty rather than null.
            Items = new List<Item>();
        }

        public string Icon { get; set; }

        public string SectionTitle { get; set; }

        public List<Item> Items { get; set; }
    }

    [View(Type = "section-view-action-bar")]
    public class SectionViewActionBarFragmentDescriptor : ViewFragmentDescriptor
    {
        public SectionViewActionBarFragmentDescriptor()
        {
            Actions = new List<ActionDetail>();
        }

        public List<ActionDetail> Actions { get; set; }
    }

    [View(Type = "section-view-address")]
    public class SectionViewAddressFragmentDescriptor : ViewFragmentDescriptor
    {
        public SectionViewAddressFragmentDescriptor()
        {
        }
    }

    [View(Type = "section-view-image")]
    public class SectionViewImageFragmentDescriptor : ViewFragmentDescriptor
    {
        public SectionViewImageFragmentDescriptor()
        {
        }

        public string Image { get; set; }
    }

    [View(Type = "section-view-review")]
    public class SectionViewReviewFragmentDescriptor : ViewFragmentDescriptor
    {
        public SectionViewReviewFragmentDescriptor()
        {
        }

        public double Stars { get; set; }

        public string Guest { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }
    }

    [View(Type = "section-view-title")]
    public class SectionViewTitleFragmentDescriptor : ViewFragmentDescriptor
    {
        public SectionViewTitleFragmentDescriptor()
        {
        }

        public string Title { get; set; }

        public string SubTitle { get; set; }

        public string Content { get; set; }
    }

    /// <summary>
    /// A block of HTML text; tapping it opens View when one is given.
    /// </summary>
    [View(Type = "section-view-text-block")]
    public class SectionViewTextBlockFragmentDescriptor : ViewFragmentDescriptor
    {
        public SectionViewTextBlockFragmentDescriptor()
        {
        }

        public string Content { get; set; }

        public ViewDescriptor View { get; set; }
    }

    [View(Type = "section-view-action-list")]
    public class SectionViewActionListFragmentDescriptor : ViewFragmentDescriptor
    {
        public SectionViewActionListFragmentDescriptor()
        {
            Actions = new List<ActionDetail>();
        }

        public List<ActionDetail> Actions { get; set; }
    }

    /// <summary>
    /// A row of a list section; Path or View is what opens when it is tapped.
    /// </summary>
    public class Item
    {
        public Item()
        {
        }

        public string Title { get; set; }

        public string Icon { get; set; }

        public string Path { get; set; }

        public ViewDescriptor View { get; set; }
    }

    /// <summary>
    /// An icon and title shown in an action bar or list; DeviceAction runs when it is tapped.
    /// </summary>
    public class ActionDetail
    {
        public ActionDetail()
        {
        }

        public string Icon { get; set; }

        public string Title { get; set; }

        public BaseAction DeviceAction { get; set; }
    }
}
