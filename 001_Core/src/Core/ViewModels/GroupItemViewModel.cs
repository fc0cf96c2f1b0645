using System.Collections;
using System.Collections.Generic;

namespace Core.ViewModels
{
    /// <summary>
    /// One titled group of a grouped list. A grouped ListView enumerates each group for its rows,
    /// so the group enumerates its Items.
    /// </summary>
    public class GroupItemViewModel<T> : ObservableObject, IEnumerable<T>
    {
        private string _Title;
        private List<T> _Items;

        public GroupItemViewModel()
        {
            Items = new List<T>();
        }

        public string Title
        {
            get { return _Title; }
            set
            {
                if (_Title == value) return;

                SetProperty(ref _Title, value);
            }
        }

        public List<T> Items
        {
            get { return _Items; }
            set
            {
                if (_Items == value) return;

                SetProperty(ref _Items, value);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
