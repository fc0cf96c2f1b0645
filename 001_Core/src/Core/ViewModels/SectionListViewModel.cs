/*
 * Exposes the bound descriptor as a SectionViewListDescriptor, or null otherwise.
 */
using Glad.Api.Models;

namespace Core.ViewModels
{
	public class SectionListViewModel : ViewModel
	{
		public SectionListViewModel ()
		{
		}

		public SectionViewListDescriptor Model {
			get { return ViewFragmentDescriptor as SectionViewListDescriptor; }
		}
	}
}
