/*
 * Descriptor for the "group-list" view type: titled groups of list items, with filters and an
 * empty-results view; Groups and FilterGroups start non-null.
 */
using System;
using System.Collections.Generic;

namespace Glad.Api.Models
{
    [View(Type = "group-list")]
    public class GroupListViewDescriptor : ViewDescriptor
    {
        public GroupListViewDescriptor()
        {
            this.Groups = new List<GroupedItem<ListItem>>();
            this.FilterGroups = new FilterGroups();
        }

        public List<GroupedItem<ListItem>> Groups { get; set; }

        public FilterGroups FilterGroups { get; set; }

        public NoResultsView NoResults { get; set; }
    }
}
