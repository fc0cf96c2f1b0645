using System.ComponentModel;
using Glad.Api.Models;

namespace Core.ViewModels
{
	/// <summary>
	/// List of rows with an image; picking a row opens its path or view.
	/// </summary>
	public class ImageListViewModel : ViewModel<ImageListViewDescriptor>
	{
		ListItem _SelectedItem;

		public ImageListViewModel ()
		{
		}

		/// <summary>
		/// SelectedItem is set back to null once the page is pushed, so the same row can be picked
		/// again; the null check skips that second call.
		/// </summary>
		protected async override void OnPropertyChanged (PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged (e);

			if (e.PropertyName == nameof (SelectedItem) && SelectedItem != null) {
				await PushViewPageAsync (SelectedItem.Path, SelectedItem.Title, SelectedItem.View);

				SelectedItem = null;
			}
		}

		public ListItem SelectedItem {
			get { return _SelectedItem; }
			set {
				if (_SelectedItem == value)
					return;

				SetProperty (ref _SelectedItem, value);
			}
		}
	}
}
