/*
 * Scroll view that renders every ItemsSource item through ItemTemplate as one row of an inner
 * grid. Rows are sized so that ElementsPerView of them fill the control's height. Scrolling to an
 * item runs a timer-driven eased animation. When ScrollOver is on, a second grid below the rows
 * repeats the first ElementsPerView items, so a backward scroll can continue past the end into
 * those copies and then jump to the real position. Collection change events patch the grid in
 * place on the main thread, while assigning ItemsSource rebuilds it. Row height flows from
 * SetRowHeight to RowHeight to GridLengthRowHeight, which every RowDefinition binds to.
 */
using LORVINOR.Utilities;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace LORVINOR.Forms
{
    public class ScrollableContent : ScrollView
    {
        #region bindable properties
        /// <summary>
        /// OnItemsSourceChanged moves the collection-change subscription from the old source to the
        /// new one; OnPropertyChanged separately triggers the full rebuild.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(ScrollableContent), null, BindingMode.TwoWay, null, OnItemsSourceChanged);

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create("ItemTemplate", typeof(DataTemplate), typeof(ScrollableContent), null, BindingMode.TwoWay);

        /// <summary>
        /// Zero or less makes all rows share one view; a value above the row count is reduced to
        /// the row count in SetRowHeight.
        /// </summary>
        public static readonly BindableProperty ElementsPerViewProperty = BindableProperty.Create("ElementsPerView", typeof(int), typeof(ScrollableContent), 1, BindingMode.TwoWay);

        /// <summary>
        /// Enables the duplicate grid of leading items and the wrap-around animation for backward
        /// scrolls in ScrollTo.
        /// </summary>
        public static readonly BindableProperty ScrollOverProperty = BindableProperty.Create("ScrollOver", typeof(bool), typeof(ScrollableContent), false, BindingMode.TwoWay);
        #endregion

        #region properties
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }
        public bool ScrollOver
        {
            get { return (bool)GetValue(ScrollOverProperty); }
            set { SetValue(ScrollOverProperty, value); }
        }

        public int ElementsPerView
        {
            get { return (int)GetValue(ElementsPerViewProperty); }
            set { SetValue(ElementsPerViewProperty, value); }
        }

        public double RowHeight
        {
            get
            {
                return _rowHeight;
            }
            // A zero or negative height keeps the previous GridLengthRowHeight, so the rows keep
            // their last size while Height is still unknown.
            private set
            {
                _rowHeight = value;
                if (value > 0)
                {
                    GridLengthRowHeight = new GridLength(value);
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Every RowDefinition binds to this property by the string "GridLengthRowHeight", so
        /// renaming it silently breaks row sizing.
        /// </summary>
        public GridLength GridLengthRowHeight
        {
            get
            {
                return _gridLengthRowHeight;
            }
            private set
            {
                _gridLengthRowHeight = value;
                OnPropertyChanged();
            }
        }

        private int RowCount
        {
            get
            {
                return _rowCount;
            }
            // Raising PropertyChanged as "RowCount" makes OnPropertyChanged call SetRowHeight, so
            // every increment or decrement re-divides the height.
            set
            {
                _rowCount = value;
                OnPropertyChanged();
            }
        }
        #endregion

        private double _rowHeight;
        private GridLength _gridLengthRowHeight;

        private int _rowCount;
        private Grid _itemSourceGrid;
        private Grid _scrollOverGrid;

        /// <summary>
        /// Three separate locks guard the item grid, the scroll-over grid and the animation token,
        /// so rebuilding one grid does not block the other or scrolling.
        /// </summary>
        private readonly Object _mainGridLock = new Object();
        private readonly Object _scrollOverGridLock = new Object();
        private readonly Object _scrollLock = new Object();

        /// <summary>
        /// Start time of the newest scroll request; it acts as a token that earlier animation
        /// timers compare against so they stop themselves.
        /// </summary>
        private DateTime _lastScrollTime;
        /// <summary>
        /// Index of the last animated target, used to detect that a new target lies before it,
        /// which means a backward scroll.
        /// </summary>
        private int _lastScrollItemIndex = 0;
        /// <summary>
        /// Number of rows actually visible at once as computed by SetRowHeight; it bounds the
        /// largest scroll offset in ScrollTo.
        /// </summary>
        private int _actualElementsPerView = 0;

        /// <summary>
        /// Remembered so that OnSizeAllocated can re-align to it without animation after a resize.
        /// </summary>
        private object _currentItem;

        public ScrollableContent() : base()
        {
            _itemSourceGrid = new Grid();
            _scrollOverGrid = new Grid();

            StackLayout stackLayout = new StackLayout();
            stackLayout.Children.Add(_itemSourceGrid);
            stackLayout.Children.Add(_scrollOverGrid);
            Content = stackLayout;

            _itemSourceGrid.RowSpacing = 0;
            // Disabled so the user cannot scroll by hand; position changes only through ScrollTo.
            IsEnabled = false;
            VerticalScrollBarVisibility = ScrollBarVisibility.Never;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Never;
        }

        #region public functions
        /// <summary>
        /// Finds the item by reference comparison while counting its index, and returns false when
        /// ItemsSource is null or the item is absent.
        /// </summary>
        public bool ScrollTo(object item, bool animated = true)
        {
            int count = 0;
            if (ItemsSource == null)
            {
                return false;
            }
            foreach (var i in ItemsSource)
            {
                if (item == i)
                {
                    // Clamped so the last rows stay filling the view: RowHeight 100, RowCount 10,
                    // 3 visible gives a maximum of 700, so item 8 (800) scrolls to 700.
                    var scrollValue = Math.Min(count * RowHeight, (RowHeight * (RowCount - _actualElementsPerView)));
                    // Backward animated scroll with ScrollOver: the animation runs forward to
                    // RowCount*RowHeight, where the copied leading items start, then jumps to the
                    // real offset.
                    if (count < _lastScrollItemIndex && ScrollOver && animated)
                    {
                        _lastScrollItemIndex = count;
                        ScrollToPosition(RowCount * RowHeight, 750, scrollValue);
                    }
                    else if (animated)
                    {
                        _lastScrollItemIndex = count;
                        ScrollToPosition(scrollValue, 750);
                    }
                    else
                    {
                        // The non-animated path leaves _lastScrollItemIndex unchanged, so the next
                        // animated call still compares against the last animated target.
                        ScrollToPosition(scrollValue, 750, -1, false);
                    }

                    _currentItem = i;
                    return true;
                }
                count++;
            }

            return false;
        }
        #endregion

        #region scroll event handling
        void ScrollToPosition(double scrollValue, double scrollTime, double finalScrollValue = -1, bool animated = true)
        {
            // The animation interpolates from the current ScrollY to scrollValue over scrollTime
            // milliseconds. When finalScrollValue is non-negative, that position is applied once
            // the animation ends.
            DateTime startTime;
            double currentScroll;
            lock (_scrollLock)
            {
                currentScroll = ScrollY;
                startTime = DateTime.UtcNow;
                // Replacing the token also cancels any running animation, including when the new
                // call is not animated.
                _lastScrollTime = startTime;
                if (!animated)
                {
                    Device.BeginInvokeOnMainThread(async () => await ScrollToAsync(0, scrollValue, false));
                    return;
                }
            }

            // Ticks about every 15 ms; returning true keeps the timer running, and returning false
            // ends it.
            Device.StartTimer(TimeSpan.FromMilliseconds(15), () =>
            {
                double milliseconds;
                lock (_scrollLock)
                {
                    // A newer ScrollToPosition call has replaced the token, so this older
                    // animation stops without moving.
                    if(_lastScrollTime != startTime)
                    {
                        return false;
                    }

                    milliseconds = (DateTime.UtcNow - startTime).TotalMilliseconds;

                    if (milliseconds < scrollTime)
                    {
                        // SinOut decelerates: halfway through 750 ms, a scroll from 0 to 1000 sits
                        // near 707 rather than 500.
                        var animationPercent = Easing.SinOut.Ease(milliseconds / scrollTime);
                        Device.BeginInvokeOnMainThread(async () => await ScrollToAsync(0, currentScroll + (scrollValue - currentScroll) * animationPercent, false));
                        return true;
                    }

                    // Negative means no jump target, so the animation settles exactly on
                    // scrollValue instead.
                    if (finalScrollValue >= 0)
                    {
                        Device.BeginInvokeOnMainThread(async () => await ScrollToAsync(0, finalScrollValue, false));
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(async () => await ScrollToAsync(0, scrollValue, false));
                    }
                }

                return false;
            });
        }

        #endregion

        #region property change events
        static void OnItemsSourceChanged(BindableObject bindable, object oldVal, object newVal)
        {
            ScrollableContent scrollableContent = (ScrollableContent)bindable;
            // Subscribes to the new source before unsubscribing from the old one; a source that is
            // not INotifyCollectionChanged only gets the full rebuild.
            if (newVal != null && newVal is INotifyCollectionChanged)
            {
                (newVal as INotifyCollectionChanged).CollectionChanged += scrollableContent.ItemsSourceCollectionChangedEvent;
            }

            if (oldVal != null && oldVal is INotifyCollectionChanged)
            {
                (oldVal as INotifyCollectionChanged).CollectionChanged -= scrollableContent.ItemsSourceCollectionChangedEvent;
            }
        }

        private void ItemsSourceCollectionChangedEvent(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Views are created before dispatching to the main thread, then inserted
                    // together under the grid lock.
                    var views = new List<View>();
                    foreach (var item in e.NewItems)
                    {
                        View view = CreateChildView(item);
                        views.Add(view);
                    }
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        lock (_mainGridLock)
                        {
                            int index = e.NewStartingIndex;
                            foreach(var view in views)
                            {
                                _itemSourceGrid.Children.Insert(index++, view);
                                var rowDefinition = new RowDefinition() { BindingContext = this };
                                // Row definitions are appended rather than inserted because all
                                // rows share the same bound height and are interchangeable.
                                rowDefinition.SetBinding(RowDefinition.HeightProperty, "GridLengthRowHeight");
                                _itemSourceGrid.RowDefinitions.Add(rowDefinition);
                                RowCount++;
                            }

                            // Inserting shifts every later child, so all row indices are
                            // renumbered from zero to match child order.
                            int j = 0;
                            foreach (var child in _itemSourceGrid.Children)
                            {
                                Grid.SetRow(child, j++);
                            }
                        }
                    });
                    // Rebuilds the copied leading items only when the change falls within the
                    // first ElementsPerView positions.
                    ResetScrollOverGrid(e.NewStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Move:
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        lock (_mainGridLock)
                        {
                            int itemCount = e.NewItems.Count;
                            var toBeMoved = new List<View>();
                            for (int i = 0; i < itemCount; i++)
                            {
                                toBeMoved.Add(_itemSourceGrid.Children[e.OldStartingIndex + i]);
                            }

                            for (int i = 0; i < itemCount; i++)
                            {
                                // Each removal at the same index shifts the next item into place,
                                // so repeated removals take out a consecutive block.
                                _itemSourceGrid.Children.RemoveAt(e.OldStartingIndex);
                            }

                            for (int i = 0; i < itemCount; i++)
                            {
                                _itemSourceGrid.Children.Insert(e.NewStartingIndex + i, toBeMoved[i]);
                            }

                            int j = 0;
                            foreach (var child in _itemSourceGrid.Children)
                            {
                                Grid.SetRow(child, j++);
                            }
                        }
                    });
                    ResetScrollOverGrid(Math.Min(e.OldStartingIndex, e.NewStartingIndex));
                    break;
                case NotifyCollectionChangedAction.Remove:
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        lock (_mainGridLock)
                        {
                            int count = e.OldItems.Count;
                            for (int i = 0; i < count; i++)
                            {
                                _itemSourceGrid.Children.RemoveAt(e.OldStartingIndex);
                                // The last row definition is dropped because the definitions are
                                // identical, which keeps their count equal to the child count.
                                _itemSourceGrid.RowDefinitions.RemoveAt(_itemSourceGrid.RowDefinitions.Count - 1);
                                RowCount--;
                            }

                            int j = 0;
                            foreach (var child in _itemSourceGrid.Children)
                            {
                                Grid.SetRow(child, j++);
                            }
                        }
                    });
                    ResetScrollOverGrid(e.OldStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    ResetItemSourceGrid();
                    break;
                // Replace and any other action fall back to a full rebuild, the same as Reset.
                default:
                    ResetItemSourceGrid();
                    break;
            }
        }

        /// <summary>
        /// The grid work is queued to the main thread, so the SetRowHeight call below may run
        /// before the rows exist; each RowCount change during the rebuild calls SetRowHeight again.
        /// </summary>
        void ResetItemSourceGrid()
        {
            if (ItemsSource != null)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    lock (_mainGridLock)
                    {
                        _itemSourceGrid.Children.Clear();
                        _itemSourceGrid.RowDefinitions.Clear();

                        RowCount = 0;
                        foreach (var item in ItemsSource)
                        {
                            var view = CreateChildView(item);
                            _itemSourceGrid.Children.Add(view);
                            Grid.SetRow(view, RowCount);

                            var rowDefinition = new RowDefinition() { BindingContext = this };
                            rowDefinition.SetBinding(RowDefinition.HeightProperty, "GridLengthRowHeight");
                            _itemSourceGrid.RowDefinitions.Add(rowDefinition);

                            RowCount++;
                        }
                    }
                });

                SetRowHeight();

                // Runs on a worker thread, but ResetScrollOverGrid queues its grid changes back to
                // the main thread itself.
                Task.Run(() =>
                {
                    ResetScrollOverGrid();
                });
            }
        }

        void ResetScrollOverGrid(int index = -1)
        {
            lock (_scrollOverGridLock)
            {
                if (ItemsSource != null && ScrollOver)
                {
                    // -1 forces a rebuild; with ElementsPerView 3, a change at index 1 rebuilds
                    // the copies, while a change at index 5 leaves them unchanged.
                    if (index == -1 || index < ElementsPerView)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            _scrollOverGrid.Children.Clear();
                            _scrollOverGrid.RowDefinitions.Clear();

                            int count = 0;
                            foreach (var item in ItemsSource)
                            {
                                // Copies only the first ElementsPerView items, which are exactly
                                // what appears when scrolled past the last real row.
                                if (count >= ElementsPerView)
                                {
                                    break;
                                }

                                var view = CreateChildView(item);
                                _scrollOverGrid.Children.Add(view);
                                Grid.SetRow(view, count);

                                var rowDefinition = new RowDefinition() { BindingContext = this };
                                rowDefinition.SetBinding(RowDefinition.HeightProperty, "GridLengthRowHeight");
                                _scrollOverGrid.RowDefinitions.Add(rowDefinition);

                                count++;
                            }
                        });
                    }
                }
            }
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Setting ItemsSource rebuilds both grids; ElementsPerView and RowCount changes only
            // re-divide the height.
            if (propertyName == ItemsSourceProperty.PropertyName)
            {
                ResetItemSourceGrid();
            }
            else if (propertyName == ElementsPerViewProperty.PropertyName || propertyName == "RowCount")
            {
                SetRowHeight();
            }
        }

        /// <summary>
        /// Example with Height 600: 10 rows and ElementsPerView 3 give 200; 2 rows give 300 with 2
        /// visible; ElementsPerView 0 with 10 rows gives 60. With no rows, the whole height counts
        /// as one view.
        /// </summary>
        void SetRowHeight()
        {
            double rowHeight = 0;
            if (RowCount <= 0)
            {
                rowHeight = Height;
                _actualElementsPerView = 1;
            }
            else if (ElementsPerView <= 0)
            {
                rowHeight = Height / RowCount;
                _actualElementsPerView = RowCount;
            }
            else
            {
                rowHeight = Height / Math.Min(ElementsPerView, RowCount);
                _actualElementsPerView = Math.Min(ElementsPerView, RowCount);
            }

            // RowHeight is reassigned only when the helper reports a difference at precision 3,
            // which avoids re-raising change notifications for the same height.
            if (RowHeight.NotEqualsWithPrecision(rowHeight, 3))
            {
                RowHeight = rowHeight;
            }

        }

        protected override void OnSizeAllocated(double width, double height)
        {   
            base.OnSizeAllocated(width, height);

            // Height is only known after allocation, so the row height is recomputed here, and the
            // current item is re-aligned without animation.
            SetRowHeight();

            if(_currentItem != null)
            {
                ScrollTo(_currentItem, false);
            }
        }

        /// <summary>
        /// Sets the binding context on the template itself before CreateContent, so ItemTemplate
        /// must be set before any item is rendered.
        /// </summary>
        View CreateChildView(object item)
        {
            ItemTemplate.SetValue(BindableObject.BindingContextProperty, item);
            return (View)ItemTemplate.CreateContent();
        }
        #endregion
    }
}
