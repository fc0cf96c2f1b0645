/*
 * Adds bulk appending and replacing to ObservableCollection by writing straight to the inner Items
 * list, so bound views get one set of notifications per call instead of one per item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Core
{
    public class ObservableCollectionFast<T> : ObservableCollection<T>
    {
        public ObservableCollectionFast()
            : base()
        { }

        public ObservableCollectionFast(IEnumerable<T> collection)
            : base(collection)
        { }

        public ObservableCollectionFast(List<T> list)
            : base(list)
        { }

        public void AddRange(IEnumerable<T> range)
        {
            foreach (var item in range)
            {
                Items.Add(item);
            }

            // Count, the indexer and a single Reset are raised even for an empty range, and the
            // Reset also covers items removed by Reset(range).
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }

        public void Reset(IEnumerable<T> range)
        {

            this.Items.Clear();
            this.AddRange(range);
        }
    }
}
