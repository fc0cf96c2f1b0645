/*
 * Backs a text block fragment whose tap, bound in SectionViewTextBlockView, opens the descriptor's
 * linked view as a new page; Model comes typed from the generic base.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Glad.Api.Models;

namespace Core.ViewModels
{
	public class SectionViewTextBlockViewModel : ViewModel<Glad.Api.Models.SectionViewTextBlockFragmentDescriptor>
	{
		#region Constructors
		
		public SectionViewTextBlockViewModel ()
		{
		}

		#endregion

		Xamarin.Forms.Command _TapCommand;
		
		public Xamarin.Forms.Command TapCommand
		{
			get 
			{          
				return _TapCommand ?? (_TapCommand = new Xamarin.Forms.Command (async p => { await ExecuteTapCommand(); }));  
			}
		}
		
		public async Task ExecuteTapCommand ()
		{			
			// Taps do nothing when no linked view is set; otherwise the linked view's own title
			// becomes the page title.
			if (Model.View != null)
				await PushViewPageAsync (null, Model.View.Title, Model.View);
		}
	}
}
