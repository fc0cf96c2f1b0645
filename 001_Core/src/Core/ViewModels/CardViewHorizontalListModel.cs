using System.Threading.Tasks;
using Glad.Api.Models;
using Xamarin.Forms;

namespace Core.ViewModels
{
	/// <summary>
	/// A card with a list of items; tapping an item opens its own path or view.
	/// </summary>
	public class CardViewHorizontalListModel : CardViewModel<CardViewHorizontalListFragmentDescriptor>
	{
		Command _ItemCommand;

		public CardViewHorizontalListModel ()
		{
		}

		public Command ItemCommand
		{
			get { return _ItemCommand ?? (_ItemCommand = new Command (async p => await ExecuteItemCommand (p))); }
		}

		public async Task ExecuteItemCommand (object p)
		{
			var item = p as ListItem;

			await PushViewPageAsync (item.Path, item.Title, item.View);
		}
	}
}
