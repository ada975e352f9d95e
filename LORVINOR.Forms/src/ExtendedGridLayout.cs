using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// A grid that builds one child per ItemsSource item. With MaxColumnCount above zero, items
    /// fill that many equal-width columns row by row. Otherwise every child is added at row 0,
    /// column 0.
    /// </summary>
    public class ExtendedGridLayout : Grid
    {
        /// <summary>
        /// ItemsSourceProperty
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(propertyName: "ItemsSource", returnType: typeof(IEnumerable), declaringType: typeof(ExtendedGridLayout), propertyChanged: OnItemsSourceChanged);

        /// <summary>
        /// ItemTemplateProperty
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(propertyName: "ItemTemplate", returnType: typeof(DataTemplate), declaringType: typeof(ExtendedGridLayout));

        /// <summary>
        /// MaxColumnCountProperty
        /// </summary>
        public static readonly BindableProperty MaxColumnCountProperty = BindableProperty.Create(propertyName: "MaxColumnCount", returnType: typeof(int), declaringType: typeof(ExtendedGridLayout));

        /// <summary>
        /// Gets or sets the Maximum colum count
        /// </summary>
        public int MaxColumnCount {
            get { return (int)GetValue(MaxColumnCountProperty); }
            set { SetValue(MaxColumnCountProperty, value); }
        }

        /// <summary>
        /// Gets the items source.
        /// </summary>
        /// <value>The items source.</value>
        public new IEnumerable ItemsSource {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets the item template.
        /// </summary>
        /// <value>The item template.</value>
        public new DataTemplate ItemTemplate {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        /// <summary>
        /// The layout is built here, after the new value is applied. OnItemsSourceChanged only
        /// manages the collection subscription.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // A new ItemsSource or ItemTemplate reference triggers a full rebuild once both are set,
            // in either order. Setting either to null leaves existing children and rows in place.
            if (propertyName == ItemsSourceProperty.PropertyName || propertyName == ItemTemplateProperty.PropertyName) {
                if (ItemsSource != null && ItemTemplate != null) {
                    Children.Clear();
                    var count = ItemsSource.GetCount();
                    var rowsToAdd = count;
                    // MaxColumnCount is read only here, so it must be set before ItemsSource and
                    // ItemTemplate are both set for the column layout to apply.
                    if (MaxColumnCount > 0) {
                        // Columns are cleared and rebuilt, but RowDefinitions are only appended
                        // to, so rows added for earlier sources remain.
                        ColumnDefinitions.Clear();
                        for (int i = 0; i < MaxColumnCount; i++) {
                            ColumnDefinitions.Add(new ColumnDefinition {
                                Width = GridLength.Star
                            });
                        }
                        // The row count rounds up: 7 items over 3 columns gives 7 / 3 = 2 with
                        // remainder 1, so 3 rows.
                        rowsToAdd = count / MaxColumnCount;
                        if (count % MaxColumnCount > 0) {
                            rowsToAdd++;
                        }
                        for (int i = 0; i < rowsToAdd; i++) {
                            RowDefinitions.Add(new RowDefinition {
                                Height = GridLength.Auto
                            });
                        }
                        int row = 0;
                        var enumerator = ItemsSource.GetEnumerator();
                        // The first MoveNext puts the enumerator on item 0. Each pass moves it
                        // after adding, so Current stays on the item for index.
                        enumerator.MoveNext();
                        for (int index = 0; index < ItemsSource.GetCount(); index++) {
                            // Items fill left to right, then down: with 3 columns, index 4 goes to
                            // row 1, column 1.
                            row = index / MaxColumnCount;
                            Children.Add(CreateChildView(enumerator.Current), index % MaxColumnCount, row);
                            enumerator.MoveNext();
                        }

                    }
                    else {
                        foreach (var item in ItemsSource) {
                            Children.Add(CreateChildView(item));
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Raises the items source collection changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void ItemsSourceCollectionChangedEvent(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Positions in Children follow collection indices. After an Add, Replace or Reset with
            // MaxColumnCount above zero, every child is placed by its index; after a Move or Remove
            // no row or column is set.
            // Without an ItemTemplate no child is built; setting it builds them all.
            if (ItemTemplate == null) {
                return;
            }
            switch (e.Action) {
                case NotifyCollectionChangedAction.Add:
                    var newIndex = e.NewStartingIndex;
                    foreach (var item in e.NewItems) {
                        Children.Insert(newIndex++, CreateChildView(item));
                    }
                    if (MaxColumnCount > 0) {
                        for (int i = 0; i < Children.Count; i++) {
                            if (i / MaxColumnCount >= RowDefinitions.Count) {
                                RowDefinitions.Add(new RowDefinition {
                                    Height = GridLength.Auto
                                });
                            }
                            SetRow(Children[i], i / MaxColumnCount);
                            SetColumn(Children[i], i % MaxColumnCount);
                        }
                    }
                    break;

                case NotifyCollectionChangedAction.Move:
                    int count = e.NewItems.Count;
                    var temp = new System.Collections.Generic.List<View>();
                    for (int i = 0; i < count; i++) {
                        // The moved views are collected first, then removed from the old index and
                        // reinserted at the new one, so they are reused rather than rebuilt.
                        temp.Add(Children[e.OldStartingIndex + i]);

                    }
                    for (int i = 0; i < count; i++) {
                        // Removing at the same index takes consecutive views, because later ones
                        // shift down after each removal.
                        Children.RemoveAt(e.OldStartingIndex);
                    }
                    for (int i = 0; i < count; i++) {
                        Children.Insert(e.NewStartingIndex + i, temp[i]);
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    int oldItemsCount = e.OldItems.Count;
                    for (int i = 0; i < oldItemsCount; i++) {
                        Children.RemoveAt(e.OldStartingIndex);
                    }
                    break;

                case NotifyCollectionChangedAction.Replace:
                // Replace and Reset rebuild every child from ItemsSource. Nothing is rebuilt while
                // ItemsSource is null.
                case NotifyCollectionChangedAction.Reset:
                    //clear all the items
                    if (ItemsSource != null) {
                        Children.Clear();
                        foreach (var item in ItemsSource) {
                            Children.Add(CreateChildView(item));
                        }
                        if (MaxColumnCount > 0) {
                            for (int i = 0; i < Children.Count; i++) {
                                if (i / MaxColumnCount >= RowDefinitions.Count) {
                                    RowDefinitions.Add(new RowDefinition {
                                        Height = GridLength.Auto
                                    });
                                }
                                SetRow(Children[i], i / MaxColumnCount);
                                SetColumn(Children[i], i % MaxColumnCount);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// On changed items source collection
        /// </summary>
        /// <param name="bindable">Bindable.</param>
        /// <param name="oldVal">Old value.</param>
        /// <param name="newVal">New value.</param>
        private static void OnItemsSourceChanged(BindableObject bindable, object oldVal, object newVal)
        {
            var enumerable = newVal as IEnumerable;
            var layout = (ExtendedGridLayout)bindable;
            // The layout subscribes to the new collection and unsubscribes from the old one, so a
            // replaced source stops driving this layout. A source without INotifyCollectionChanged
            // is laid out only once, in OnPropertyChanged.
            if (enumerable != null && newVal is INotifyCollectionChanged) {
                (newVal as INotifyCollectionChanged).CollectionChanged += layout.ItemsSourceCollectionChangedEvent;
            }
            if (oldVal != null && oldVal is INotifyCollectionChanged) {
                (oldVal as INotifyCollectionChanged).CollectionChanged -= layout.ItemsSourceCollectionChangedEvent;
            }
        }

        /// <summary>
        /// Creates the child view.
        /// 
        /// </summary>
        /// <returns>The child view.</returns>
        /// <param name="item">Item.</param>
        private View CreateChildView(object item)
        {
            View view = null;
            // A failing template is logged rather than thrown, and an empty view takes the item's
            // place, so the children stay in step with the items.
            try {
                ItemTemplate.SetValue(BindingContextProperty, item);
                view = (View)ItemTemplate.CreateContent();
            }
            catch (Exception e) {
                Logger.Current.Error(e);
                view = new ContentView();
            }
            return view;
        }
    }
}
