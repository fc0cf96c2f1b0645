using System.ComponentModel;
using Glad.Api.Models;
using Xamarin.Forms;

namespace Core.ViewModels
{
	/// <summary>
	/// One tab per child view of the descriptor; SelectedTabIndex is the tab on show.
	/// </summary>
	public class TabViewModel : ViewModel<TabViewDescriptor>
	{
		int _SelectedTabIndex;
		Command _SelectTabCommand;

		public TabViewModel ()
		{
		}

		protected override void OnPropertyChanged (PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged (e);

			// The descriptor names the tab that opens first.
			if (e.PropertyName == nameof (Model) && Model != null) {
				SelectedTabIndex = Model.SelectedTabIndex;
			}
		}

		public int SelectedTabIndex {
			get { return _SelectedTabIndex; }
			set {
				if (_SelectedTabIndex == value)
					return;

				SetProperty (ref _SelectedTabIndex, value);
			}
		}

		/// <summary>
		/// The parameter is the index of the tab to show.
		/// </summary>
		public Command SelectTabCommand {
			get { return _SelectTabCommand ?? (_SelectTabCommand = new Command (p => SelectedTabIndex = (int)p)); }
		}
	}
}
