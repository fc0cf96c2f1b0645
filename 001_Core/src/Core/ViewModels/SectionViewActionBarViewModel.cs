/*
 * Exposes the base view model's fragment descriptor typed as an action bar descriptor, or null
 * when it is another type.
 */
using Glad.Api.Models;

namespace Core.ViewModels
{
	public class SectionViewActionBarViewModel : ViewModel
	{
		#region Constructors
		
		public SectionViewActionBarViewModel ()
		{
		}

		#endregion
		
		public Glad.Api.Models.SectionViewActionBarFragmentDescriptor Model {
			get { return ViewFragmentDescriptor as Glad.Api.Models.SectionViewActionBarFragmentDescriptor; }
		}
	}
}
