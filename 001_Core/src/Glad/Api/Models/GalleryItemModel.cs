/*
 * Media entries and generic titled groups of items, used by the "group-gallery-view" descriptor to
 * hold its media in named groups.
 */
using System;
using System.Collections.Generic;

namespace Glad.Api.Models
{
    public class Media
    {
        public Media()
        {
        }

        public string Title { get; set; }

        public string Thumbnail { get; set; }

        public string Full { get; set; }

        public short MediaType { get; set; }
    }

    public class GroupedItem<T>
    {
        public GroupedItem()
        {
            Items = new List<T>();
        }

        public string Title { get; set; }

        public List<T> Items { get; set; }
    }

    [View(Type = "group-gallery-view")]
    public class GroupGalleryViewDescriptor : ViewDescriptor
    {
        public GroupGalleryViewDescriptor()
        {
            Groups = new List<GroupedItem<Media>>();
        }

        public List<GroupedItem<Media>> Groups { get; set; }

        public NoResultsView NoResults { get; set; }

        /// <summary>
        /// Counts groups, not media, so one group with zero items still returns true; Groups must
        /// be non-null.
        /// </summary>
        public bool HasContent()
        {
            return Groups.Count > 0;
        }
    }
}
