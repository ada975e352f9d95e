// Stands in for Sharpnado's HorizontalListView: a horizontal ScrollView whose row holds one view per
// item of ItemsSource, made from ItemTemplate (a DataTemplateSelector picks per item; a ViewCell gives
// its View), rebuilt when the source or its collection changes; a carousel that cannot be scrolled shows the item at CurrentIndex alone. The list options LORVINOR sets are
// bindable properties; item size, spacing and padding are applied to the row.
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Sharpnado.Presentation.Forms.RenderedViews
{
    /// <summary>
    /// Sharpnado's HorizontalListViewLayout also has a Grid layout; this stub offers only Linear
    /// and Carousel.
    /// </summary>
    public enum HorizontalListViewLayout
    {
        Linear,
        Carousel
    }

    public enum ScrollSpeed
    {
        Normal,
        Fast,
        Slowest
    }

    public class HorizontalListView : ScrollView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(HorizontalListView),
            propertyChanged: (b, o, n) => ((HorizontalListView)b).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(HorizontalListView),
            propertyChanged: (b, o, n) => ((HorizontalListView)b).Rebuild());
        /// <summary>
        /// Setting CurrentIndex here neither scrolls to the item nor is updated by scrolling,
        /// unlike Sharpnado's list, which scrolls to that index and sets it as the user scrolls;
        /// only a carousel with DisableScroll reads it, in ShowCurrent.
        /// </summary>
        public static readonly BindableProperty CurrentIndexProperty = BindableProperty.Create(nameof(CurrentIndex), typeof(int), typeof(HorizontalListView), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((HorizontalListView)b).ShowCurrent());
        public static readonly BindableProperty ListLayoutProperty = BindableProperty.Create(nameof(ListLayout), typeof(HorizontalListViewLayout), typeof(HorizontalListView), HorizontalListViewLayout.Linear,
            propertyChanged: (b, o, n) => ((HorizontalListView)b).ShowCurrent());
        /// <summary>
        /// ScrollSpeed, VisibleCellCount, ViewCacheSize and EnableDragAndDrop are only stored in
        /// this stub and change nothing, whereas in Sharpnado EnableDragAndDrop, for one, lets the
        /// user reorder items by dragging.
        /// </summary>
        public static readonly BindableProperty ScrollSpeedProperty = BindableProperty.Create(nameof(ScrollSpeed), typeof(ScrollSpeed), typeof(HorizontalListView), ScrollSpeed.Normal);
        public static readonly BindableProperty ItemSpacingProperty = BindableProperty.Create(nameof(ItemSpacing), typeof(int), typeof(HorizontalListView), 0,
            propertyChanged: (b, o, n) => ((HorizontalListView)b).row.Spacing = (int)n);
        public static readonly BindableProperty ItemHeightProperty = BindableProperty.Create(nameof(ItemHeight), typeof(double), typeof(HorizontalListView), -1d,
            propertyChanged: (b, o, n) => ((HorizontalListView)b).Rebuild());
        public static readonly BindableProperty ItemWidthProperty = BindableProperty.Create(nameof(ItemWidth), typeof(double), typeof(HorizontalListView), -1d,
            propertyChanged: (b, o, n) => ((HorizontalListView)b).Rebuild());
        public static readonly BindableProperty CollectionPaddingProperty = BindableProperty.Create(nameof(CollectionPadding), typeof(Thickness), typeof(HorizontalListView), default(Thickness),
            propertyChanged: (b, o, n) => ((HorizontalListView)b).row.Padding = (Thickness)n);
        public static readonly BindableProperty VisibleCellCountProperty = BindableProperty.Create(nameof(VisibleCellCount), typeof(int), typeof(HorizontalListView), 0);
        public static readonly BindableProperty ViewCacheSizeProperty = BindableProperty.Create(nameof(ViewCacheSize), typeof(int), typeof(HorizontalListView), 0);
        public static readonly BindableProperty EnableDragAndDropProperty = BindableProperty.Create(nameof(EnableDragAndDrop), typeof(bool), typeof(HorizontalListView), false);
        public static readonly BindableProperty DisableScrollProperty = BindableProperty.Create(nameof(DisableScroll), typeof(bool), typeof(HorizontalListView), false,
            propertyChanged: (b, o, n) => ((HorizontalListView)b).ShowCurrent());

        readonly StackLayout row = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };

        public HorizontalListView()
        {
            Orientation = ScrollOrientation.Horizontal;
            Content = row;
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public int CurrentIndex
        {
            get => (int)GetValue(CurrentIndexProperty);
            set => SetValue(CurrentIndexProperty, value);
        }

        public HorizontalListViewLayout ListLayout
        {
            get => (HorizontalListViewLayout)GetValue(ListLayoutProperty);
            set => SetValue(ListLayoutProperty, value);
        }

        public ScrollSpeed ScrollSpeed
        {
            get => (ScrollSpeed)GetValue(ScrollSpeedProperty);
            set => SetValue(ScrollSpeedProperty, value);
        }

        public int ItemSpacing
        {
            get => (int)GetValue(ItemSpacingProperty);
            set => SetValue(ItemSpacingProperty, value);
        }

        public double ItemHeight
        {
            get => (double)GetValue(ItemHeightProperty);
            set => SetValue(ItemHeightProperty, value);
        }

        public double ItemWidth
        {
            get => (double)GetValue(ItemWidthProperty);
            set => SetValue(ItemWidthProperty, value);
        }

        public Thickness CollectionPadding
        {
            get => (Thickness)GetValue(CollectionPaddingProperty);
            set => SetValue(CollectionPaddingProperty, value);
        }

        public int VisibleCellCount
        {
            get => (int)GetValue(VisibleCellCountProperty);
            set => SetValue(VisibleCellCountProperty, value);
        }

        public int ViewCacheSize
        {
            get => (int)GetValue(ViewCacheSizeProperty);
            set => SetValue(ViewCacheSizeProperty, value);
        }

        public bool EnableDragAndDrop
        {
            get => (bool)GetValue(EnableDragAndDropProperty);
            set => SetValue(EnableDragAndDropProperty, value);
        }

        public bool DisableScroll
        {
            get => (bool)GetValue(DisableScrollProperty);
            set => SetValue(DisableScrollProperty, value);
        }

        void OnItemsSourceChanged(IEnumerable oldSource, IEnumerable newSource)
        {
            if (oldSource is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= OnCollectionChanged;
            if (newSource is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += OnCollectionChanged;
            Rebuild();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();

        void Rebuild()
        {
            // Each rebuild drops and recreates every item view, whereas Sharpnado's native lists
            // recycle their cells.
            row.Children.Clear();
            if (ItemsSource == null || ItemTemplate == null)
                return;

            foreach (var item in ItemsSource)
            {
                var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                var content = template.CreateContent();
                var view = content is ViewCell cell ? cell.View : (View)content;
                view.BindingContext = item;
                if (ItemWidth > 0)
                    view.WidthRequest = ItemWidth;
                if (ItemHeight > 0)
                    view.HeightRequest = ItemHeight;
                row.Children.Add(view);
            }
            ShowCurrent();
        }

        /// <summary>
        /// A carousel the user cannot scroll (DisableScroll) shows the item at CurrentIndex alone; where the user may
        /// swipe, every item stays on the text screen, which has no swipe.
        /// </summary>
        void ShowCurrent()
        {
            for (int i = 0; i < row.Children.Count; i++)
                row.Children[i].IsVisible = ListLayout != HorizontalListViewLayout.Carousel || !DisableScroll || i == CurrentIndex;
        }
    }
}
