using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Infinite scroll collection.
    /// </summary>
    public class InfiniteScrollCollection<T> : SmartObservableCollection<T>, IInfiniteScrollLoader, IInfiniteScrollLoading
    {
        /// <summary>
        /// The is loading more flag.
        /// </summary>
        bool isLoadingMore;

        public InfiniteScrollCollection() : base() { }

        public InfiniteScrollCollection(IEnumerable<T> collection) : base(collection) { }

        /// <summary>
        /// Called before load more, usefull if you want to show some loading indicator.
        /// </summary>
        public Action OnBeforeLoadMore { get; set; }

        /// <summary>
        /// Called after load more, usefull if you want to hide some loading indicator.
        /// </summary>
        public Action<IEnumerable<T>> OnAfterLoadMore { get; set; }

        /// <summary>
        /// The on error, if set exceptions will be handled, else they will be rethrown.
        /// </summary>
        public Action<Exception> OnError { get; set; }

        /// <summary>
        /// Determines if it can load more data and start the load more logic.
        /// </summary>
        public Func<bool> OnCanLoadMore { get; set; }

        /// <summary>
        /// Called when more data is requested to be loaded.
        /// </summary>
        public Func<int, int, Task<IEnumerable<T>>> OnLoadMore { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance can load more.
        /// </summary>
        public virtual bool CanLoadMore => OnCanLoadMore?.Invoke() ?? true;

        /// <summary>
        /// Gets a value indicating whether this instance is loading more.
        /// </summary>
        public bool IsLoadingMore 
        { 
            // PropertyChanged and LoadingMore fire only when the value actually changes, and
            // PropertyChanged is raised first.
            get => isLoadingMore; 
            private set 
            { 
                if (isLoadingMore != value)
                {
                    isLoadingMore = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsLoadingMore)));
                    LoadingMore?.Invoke(this, new LoadingMoreEventArgs(IsLoadingMore));
                }
            } 
        }

        public event EventHandler<LoadingMoreEventArgs> LoadingMore;

        /// <summary>
        /// Load more data.
        /// </summary>
        public async Task LoadMoreAsync(int page, int pageSize, bool addToListAfterLoading = false)
        {
            // Stays null if OnLoadMore throws, so OnAfterLoadMore is skipped on failure.
            IEnumerable<T> result = null;
            // The when filter catches exceptions only while OnError is set. Otherwise they
            // propagate after the finally block runs.
            try
            {
                // Set before OnBeforeLoadMore, so listeners already see the loading state.
                // OnLoadMore must be set before calling.
                IsLoadingMore = true;
                OnBeforeLoadMore?.Invoke();
                result = await OnLoadMore(page, pageSize);

                // When addToListAfterLoading is true, nothing is added here and adding the items
                // is left to the caller.
                if (result != null && !addToListAfterLoading)
                {
                    AddRange(result);
                }
            }
            catch (Exception ex) when(OnError != null)
            {
                Logger.Current.Error(ex);
                OnError(ex);
            }
            finally
            {
                // Always reset, even when the load fails or rethrows.
                IsLoadingMore = false;
                if (result != null)
                {
                    OnAfterLoadMore?.Invoke(result);
                }
            }
        }
        
        /// <summary>
        /// Load more data, adding it to a secondary collection
        /// </summary>
        public async Task LoadMoreAsync(int page, int pageSize, IEnumerable secondaryCollection)
        {
            IEnumerable<T> result = null;
            try
            {
                IsLoadingMore = true;
                OnBeforeLoadMore?.Invoke();
                result = await OnLoadMore(page, pageSize);

                // Items are added only if the target is a SmartObservableCollection<T>.
                // OnAfterLoadMore still receives the result either way.
                if (result != null && secondaryCollection is SmartObservableCollection<T> secondaryCollectionCast)
                {
                    secondaryCollectionCast.AddRange(result);
                }
            }
            catch (Exception ex) when (OnError != null)
            {
                OnError(ex);
            }
            finally
            {
                IsLoadingMore = false;
                if (result != null)
                {
                    OnAfterLoadMore?.Invoke(result);
                }
            }
        }

        /// <summary>
        /// Adds straight to Items to avoid per-item events, then raises one Count, one Item[] and
        /// one Add notification. An empty range still raises all three.
        /// </summary>
        public override void AddRange(IEnumerable<T> range)
        {
            var items = new List<T>(range);
            foreach (var item in items)
            {
                Items.Add(item);
            }

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, items));
        }
    }

    /// <summary>
    /// Carries the new IsLoadingMore value.
    /// </summary>
    public class LoadingMoreEventArgs : EventArgs
    {
        public LoadingMoreEventArgs(bool isLoadingMore)
        {
            IsLoadingMore = isLoadingMore;
        }

        public bool IsLoadingMore { get; }
    }
}
