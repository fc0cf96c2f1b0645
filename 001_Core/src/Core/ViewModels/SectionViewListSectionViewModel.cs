/*
 * Supplies the list section fragment's typed descriptor and the command SectionViewListSectionView
 * attaches to each row; a tap pushes a new page built from the tapped item's path, title and view.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Glad.Api.Models;
using Plugin.ExternalMaps;
using Xamarin.Forms;
using Core.Helpers;

namespace Core.ViewModels
{
	public class SectionViewListSectionViewModel : ViewModel
	{		
		public Glad.Api.Models.SectionViewListSectionFragmentDescriptor Model {
			get { return ViewFragmentDescriptor as Glad.Api.Models.SectionViewListSectionFragmentDescriptor; }
		}

		/// <summary>
		/// Created on first read of ItemCommand and then reused by every row.
		/// </summary>
		Command _ItemCommand;
		
		public Command ItemCommand
		{
			get { return _ItemCommand ?? (_ItemCommand = new Command (async p => await ExecuteItemCommand(p)));  }
		}
		
		public async Task ExecuteItemCommand (object p)
		{
			// The parameter is the tapped row's Item, set as CommandParameter by the view.
			var item = p as Item;
			
			await this.PushViewPageAsync(item.Path, item.Title, item.View, null);			
		}
	}
}
