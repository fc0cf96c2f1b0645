/*
 * Gives the action list fragment its typed descriptor and a command that SectionViewActionListView
 * binds as ItemSelectedCommand and attaches to each row's tap.
 */
using Glad.Api.Models;
using Glad.Api.Models.Actions;
using Plugin.ExternalMaps;
using Core.Helpers;

using Xamarin.Forms;

namespace Core.ViewModels
{
	public class SectionViewActionListViewModel : ViewModel
	{		
		public Glad.Api.Models.SectionViewActionListFragmentDescriptor Model {
			get { return ViewFragmentDescriptor as Glad.Api.Models.SectionViewActionListFragmentDescriptor; }
		}

		/// <summary>
		/// Created on first read of ItemCommand and reused afterwards, so every row gets the same
		/// instance.
		/// </summary>
		Command _ItemCommand;

		public Command ItemCommand
		{
			// The parameter is the tapped row's ActionDetail; its action goes to ActionHandler.
			get { return _ItemCommand ?? (_ItemCommand = new Command (async p => await ActionHandler.HandleAction ((p as ActionDetail).DeviceAction, this))); }
		}
	}
}
