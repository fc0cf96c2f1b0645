using Glad.Api.Models;
using Glad.Api.Models.Actions;
using Plugin.ExternalMaps;
using Core.Helpers;

using Xamarin.Forms;

namespace Core.ViewModels
{
	/// <summary>
	/// Gives the action list view typed access to its descriptor.
	/// </summary>
	public class SectionViewActionListViewModel : ViewModel
	{		
		public Glad.Api.Models.SectionViewActionListFragmentDescriptor Model {
			// Null for a different descriptor type, which the view does not check.
			get { return ViewFragmentDescriptor as Glad.Api.Models.SectionViewActionListFragmentDescriptor; }
		}
	}
}
