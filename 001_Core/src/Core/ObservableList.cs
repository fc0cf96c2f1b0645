/*
 * AddRange calls Add once per item, so each item raises its own collection change.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Core
{
	public class ObservableList<T> : ObservableCollection<T>
	{
		public ObservableList (IEnumerable<T> items)
			: base (items)
		{
		}

		public void AddRange (IEnumerable<T> items)
		{
			foreach (var item in items) {
				Add (item);
			}
		}
	}
}
