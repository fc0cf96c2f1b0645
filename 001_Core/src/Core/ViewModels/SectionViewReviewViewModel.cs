/*
 * Exposes the base fragment descriptor typed as a review descriptor, or null when it is another
 * type.
 */
using Glad.Api.Models;

namespace Core.ViewModels
{
	public class SectionViewReviewViewModel : ViewModel
	{
		public SectionViewReviewViewModel ()
		{
		}
		
		public Glad.Api.Models.SectionViewReviewFragmentDescriptor Model {
			get { return ViewFragmentDescriptor as Glad.Api.Models.SectionViewReviewFragmentDescriptor; }
		}
	}
}
