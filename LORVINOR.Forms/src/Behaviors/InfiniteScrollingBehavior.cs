/*
 * Loads the next page of a ListView when the user scrolls to its end. On attach it subscribes to
 * ItemAppearing, and each appearing item is checked against the last item of the items source.
 * Nothing is loaded unless that source implements IInfiniteScrollLoader and reports CanLoadMore,
 * or while it reports a load in progress. For example, with CurrentPage 1, PageSize 20 and the
 * twentieth item appearing, it calls LoadMoreAsync(2, 20, AddItemsAfterLoading).
 */
using System.Collections;
using System.Linq;
using LORVINOR.Forms.Behaviors;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// When the list shows its last item and its items source can load more (IInfiniteScrollLoader),
    /// asks it for the next page of PageSize items.
    /// </summary>
    public class InfiniteScrollingBehavior : BehaviorBase<ListView>
    {
        public static readonly BindableProperty AddItemsAfterLoadingProperty = BindableProperty.Create(nameof(AddItemsAfterLoading), typeof(bool), typeof(InfiniteScrollingBehavior), false);
        public static readonly BindableProperty PageSizeProperty = BindableProperty.Create(nameof(PageSize), typeof(int), typeof(InfiniteScrollingBehavior), 20);
        /// <summary>
        /// TwoWay, so a view model can read the page that was loaded last and reset it to 1 when
        /// the list starts over.
        /// </summary>
        public static readonly BindableProperty CurrentPageProperty = BindableProperty.Create(nameof(CurrentPage), typeof(int), typeof(InfiniteScrollingBehavior), 1, BindingMode.TwoWay);

        public bool AddItemsAfterLoading
        {
            get => (bool)GetValue(AddItemsAfterLoadingProperty);
            set => SetValue(AddItemsAfterLoadingProperty, value);
        }

        public int PageSize
        {
            get => (int)GetValue(PageSizeProperty);
            set => SetValue(PageSizeProperty, value);
        }

        public int CurrentPage
        {
            get => (int)GetValue(CurrentPageProperty);
            set => SetValue(CurrentPageProperty, value);
        }

        protected override void OnAttachedTo(ListView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.ItemAppearing += OnItemAppearing;
        }

        protected override void OnDetachingFrom(ListView bindable)
        {
            bindable.ItemAppearing -= OnItemAppearing;
            base.OnDetachingFrom(bindable);
        }

        async void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // The items source itself is both the loader and the list of items.
            if (!(AssociatedObject?.ItemsSource is IInfiniteScrollLoader loader) || !loader.CanLoadMore)
                return;
            if (loader is IInfiniteScrollLoading loading && loading.IsLoadingMore)
                return;
            // The whole source is enumerated on every appearing item to find its last element; an
            // empty list yields null and loads nothing.
            var last = ((IEnumerable)loader).Cast<object>().LastOrDefault();
            if (last == null || !Equals(e.Item, last))
                return;
            // The page number is raised before the load, so the number passed is the page being
            // requested.
            CurrentPage++;
            await loader.LoadMoreAsync(CurrentPage, PageSize, AddItemsAfterLoading);
        }
    }
}
