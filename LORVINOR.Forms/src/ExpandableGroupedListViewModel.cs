/*
 * Holds one group of an expandable list: Elements keeps every item, and VisualElements holds what
 * a view should show. Expanding points VisualElements at the same collection as Elements, so later
 * Add, Remove and Clear calls show up in the view at once. Collapsing swaps in a new empty
 * collection and leaves Elements intact. Each of these mutations sets Updated to true, but only
 * while the group is expanded.
 */
using System;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    public class ExpandableGroupedListViewModel<T> : ViewModelBase
    {
        private bool expanded;
        private bool updated;
        private ThreadSafeSmartObservableCollection<T> elements;
        private ThreadSafeSmartObservableCollection<T> visualElements;
        private int sortOrder;

        public ExpandableGroupedListViewModel(ContentPageBase page) : base(page, null)
        {
            expanded = false;
            Elements = new ThreadSafeSmartObservableCollection<T>();
            VisualElements = new ThreadSafeSmartObservableCollection<T>();
        }

        public ThreadSafeSmartObservableCollection<T> Elements
        {
            get => elements;
            set => SetProperty(ref this.elements, value);
        }
        
        public ThreadSafeSmartObservableCollection<T> VisualElements
        {
            get => visualElements;
            set => SetProperty(ref this.visualElements, value);
        }

        public bool Updated
        {
            get => updated;
            set => SetProperty(ref this.updated, value);
        }

        public String DisplayName { get; set; }

        public bool Expanded
        {
            get => expanded;
            set
            {
                // The guard skips the swap and the notification when the value is unchanged, so
                // setting Expanded to true twice keeps the same VisualElements instance.
                if (expanded == value)
                    return;

                expanded = value;

                if (expanded)
                    VisualElements = Elements;
                else
                    VisualElements = new ThreadSafeSmartObservableCollection<T>();

                OnPropertyChanged();
            }
        }

        public int SortOrder
        {
            get => sortOrder;
            set => SetProperty(ref this.sortOrder, value);
        }

        public void Add(T newItem)
        {
            // Elements can be set to null through its public setter, which is why it is checked
            // here. Reload still runs either way.
            if (Elements != null)
                Elements.Add(newItem);

            Reload();
        }

        public void Remove(T item)
        {
            if (Elements != null)
                Elements.Remove(item);

            Reload();
        }

        /// <summary>
        /// Updated is only raised while expanded, and nothing in this class sets it back to false.
        /// </summary>
        void Reload()
        {
            if (Expanded)
                Updated = true;
        }

        public void Clear()
        {
            if (Elements != null)
                Elements.Clear();

            Reload();
        }
    }
}
