/*
 * Exposes the fragment descriptor typed as an image descriptor for the Model.Image binding, or
 * null for other types.
 */
using System.Diagnostics.CodeAnalysis;
using Glad.Api.Models;

namespace Core.ViewModels
{
	public class SectionViewImageViewModel : ViewModel
	{
		public SectionViewImageViewModel ()
		{
		}
		
		public Glad.Api.Models.SectionViewImageFragmentDescriptor Model {
			get { return ViewFragmentDescriptor as Glad.Api.Models.SectionViewImageFragmentDescriptor; }
		}
	}
}
