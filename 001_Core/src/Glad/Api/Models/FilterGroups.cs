/*
 * Holders for area lists and titled filter groups; their constructors start each list empty rather
 * than null.
 */
using System.Collections.Generic;

namespace Glad.Api.Models
{
	public class MyAreas
	{
		public MyAreas()
		{
			Areas = new List<LocalArea>();
		}

		public List<LocalArea> Areas { get; set; }
	}

	public class FilterGroups
	{
		public FilterGroups()
		{
			Groups = new List<FilterGroup>();
		}

		public string Title { get; set; }

		public List<FilterGroup> Groups { get; set; }
		public FilterGroup SelectedGroup { get; set; }
	}

	public class FilterGroup
	{
		public FilterGroup()
		{
		}

		public string Id { get; set; }
		public string Title { get; set; }
		/// <summary>
		/// Nullable so that a missing count stays distinct from zero.
		/// </summary>
		public int? Count { get; set; }
	}
}
