/*
 * Exposes the base fragment descriptor typed as an address descriptor, or null when it is another
 * type.
 */
using Glad.Api.Models;

namespace Core.ViewModels
{
	public class SectionViewAddressViewModel : ViewModel
	{
		public SectionViewAddressViewModel ()
		{
		}
		
		public Glad.Api.Models.SectionViewAddressFragmentDescriptor Model {
			get { return ViewFragmentDescriptor as Glad.Api.Models.SectionViewAddressFragmentDescriptor; }
		}
	}
}
