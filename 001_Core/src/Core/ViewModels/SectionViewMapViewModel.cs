using System.Threading.Tasks;
using Glad.Api.Models;
using Xamarin.Forms;

namespace Core.ViewModels
{
	/// <summary>
	/// A section's small map of one point; MapCommand opens that point on a full map page.
	/// </summary>
	public class SectionViewMapViewModel : ViewModel<SectionViewMapViewFragmentDescriptor>
	{
		Command _MapCommand;

		public SectionViewMapViewModel ()
		{
		}

		public Command MapCommand {
			get { return _MapCommand ?? (_MapCommand = new Command (async () => await ExecuteMapCommand ())); }
		}

		public async Task ExecuteMapCommand ()
		{
			var map = new MapViewDescriptor {
				Title = Model.Title,
				Points = new [] { Model.Point },
				MapZoomLevel = Model.MapZoomLevel
			};

			// An empty path, as ActionHandler's map action uses: the page shows the descriptor
			// given and fetches nothing.
			await PushViewPageAsync (string.Empty, Model.Title, map);
		}
	}
}
