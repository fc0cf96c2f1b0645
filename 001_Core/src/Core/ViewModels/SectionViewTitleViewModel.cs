/*
 * Typed view model for title fragments; all behaviour comes from the generic base.
 */
using Glad.Api.Models;

namespace Core.ViewModels
{
	public class SectionViewTitleViewModel : ViewModel<SectionViewTitleFragmentDescriptor>
	{		
		public SectionViewTitleViewModel ()
		{
		}		
	}
}
