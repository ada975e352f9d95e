using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace LORVINOR.Utilities
{
    /// <summary>
    /// A more performant version of ObservableCollection that allows you to add multiple items instead of notifying
    /// observers on each add. 
    /// </summary>
    public class SmartObservableCollection<T> : ObservableCollection<T>
    {
        public SmartObservableCollection()
        {
        }

        public SmartObservableCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        public SmartObservableCollection(List<T> list) : base(list)
        {
        }

        /// <summary>
        /// Add all items at once and only notify observers once of the change.
        /// </summary>
        public virtual void AddRange(IEnumerable<T> range)
        {
            // ... Add items to inner list collection.
            foreach (var item in range)
            {
                // Writing to Items bypasses the per-item notifications that Add would raise.
                Items.Add(item);
            }

            // ... Notify changes.
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            // One Reset tells bound views to reload the whole list, however many items were added.
            // It is raised even when range is empty.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public virtual void SetRange(IEnumerable<T> range)
        {
            // Except is a set difference, so duplicates collapse. Current [a,b] and new [b,c] give
            // oldItems [a] and newItems [c]. range is enumerated three times and must give the
            // same items each time.
            var oldItems = Items.Except(range).ToList();
            var newItems = range.Except(Items).ToList();

            // ... Clear items to inner list collection.
            Items.Clear();


            // ... Add items to inner list collection.
            foreach (var item in range)
            {
                Items.Add(item);
            }

            // ... Notify changes.
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));


        }

        /// <summary>
        /// Remove all existing items and add the new data.
        /// </summary>
        public virtual void Reset(IEnumerable<T> range)
        {
            // Items.Clear raises nothing itself; AddRange then raises the single Reset.
            Items.Clear();
            AddRange(range);
        }
    }
}
