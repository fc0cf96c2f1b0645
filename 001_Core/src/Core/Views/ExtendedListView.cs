using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// List view with a separator inset for platform renderers and a switch for row selection.
	/// </summary>
	public class ExtendedListView : ListView
	{
		public ExtendedListView ()
		{
		}

		bool _AllowSelection = true;
		/// <summary>
		/// On by default, since the lists hand the tapped row to their view model through
		/// SelectedItem; off, taps select nothing.
		/// </summary>
		public bool AllowSelection {
			get { return _AllowSelection; }
			set {
				if (_AllowSelection == value)
					return;

				_AllowSelection = value;
				SelectionMode = value ? ListViewSelectionMode.Single : ListViewSelectionMode.None;
				OnPropertyChanged ("AllowSelection");
			}
		}

		double _SeparatorIndent;
		public double SeparatorIndent {
			get { return _SeparatorIndent; }
			set {
				if (_SeparatorIndent == value)
					return;

				_SeparatorIndent = value;
				OnPropertyChanged ("SeparatorIndent");
			}
		}
	}
}
