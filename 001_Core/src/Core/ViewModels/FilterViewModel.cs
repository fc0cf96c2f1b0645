using Glad.Api.Models;

namespace Core.ViewModels
{
	/// <summary>
	/// The filter groups offered above a list.
	/// </summary>
	public class FilterViewModel : ObservableObject
	{
		FilterGroups _FilterGroups;

		public FilterViewModel ()
		{
		}

		public FilterGroups FilterGroups {
			get { return _FilterGroups; }
			set {
				if (_FilterGroups == value)
					return;

				SetProperty (ref _FilterGroups, value);
				NotifyPropertyChanged ("HasItems");
			}
		}

		/// <summary>
		/// True when there is at least one filter group to pick.
		/// </summary>
		public bool HasItems {
			get { return FilterGroups != null && FilterGroups.Groups.Count > 0; }
		}
	}
}
