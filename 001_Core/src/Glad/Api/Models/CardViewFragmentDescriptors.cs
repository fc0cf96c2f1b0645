/*
 * Declares card layouts, each a CardViewFragmentDescriptor subclass registered under its own
 * card-view type string. Each adds only the fields that layout uses: a section title with list
 * items, left and right detail text, or a unit id and detail. Subclasses with Items start them as
 * empty lists.
 */
using System.Collections.Generic;

namespace Glad.Api.Models
{
	[View(Type = "card-view-horizontal-list")]
	public class CardViewHorizontalListFragmentDescriptor : CardViewFragmentDescriptor
	{
		public CardViewHorizontalListFragmentDescriptor()
		{
			this.Items = new List<ListItem>();	
		}

		public string SectionTitle { get; set; }
		public List<ListItem> Items { get; set; }
	}

	[View(Type = "card-view-image-left-small")]
	public class CardViewImageLeftSmallFragmentDescriptor : CardViewFragmentDescriptor
	{
	    public CardViewImageLeftSmallFragmentDescriptor() { }
	}

	[View(Type = "card-view-image-left")]
	public class CardViewImageLeftFragmentDescriptor : CardViewFragmentDescriptor
    {
        public CardViewImageLeftFragmentDescriptor()
        {}
    }

	/// <summary>
	/// Extends the image-left descriptor instead of the base card, so a type test for image-left
	/// cards also matches image-right cards.
	/// </summary>
	[View(Type = "card-view-image-right")]
	public class CardViewImageRightFragmentDescriptor : CardViewImageLeftFragmentDescriptor
	{
		public CardViewImageRightFragmentDescriptor() { }
	}

	[View(Type = "card-view-image-top")]
	public class CardViewImageTopFragmentDescriptor : CardViewFragmentDescriptor
	{
		public CardViewImageTopFragmentDescriptor() {}

		public string RightDetail { get; set; }
		public string LeftDetail { get; set; }
	}

	/// <summary>
	/// Has the same fields as the horizontal list descriptor; only the type string and class tell
	/// them apart.
	/// </summary>
	[View(Type = "card-view-image-top-list")]
	public class CardViewImageTopListFragmentDescriptor : CardViewFragmentDescriptor
	{
		public CardViewImageTopListFragmentDescriptor()
		{
			this.Items = new List<ListItem>();	
		}

		public string SectionTitle { get; set; }
		public List<ListItem> Items { get; set; }
	}

	[View(Type = "card-view-image-details")]
	public class CardViewImageWithDetailsFragmentDescriptor : CardViewFragmentDescriptor
	{
		public CardViewImageWithDetailsFragmentDescriptor() { }

		public string LeftDetail { get; set; }

		public string RightDetail { get; set; }
	}



	[View(Type = "card-view-unit")]
	public class CardViewUnitFragmentDescriptor : CardViewFragmentDescriptor
	{
		public CardViewUnitFragmentDescriptor() { }

		public string UnitId { get; set; }
		public string UnitDetail { get; set; }

	}
}
