/*
 * Drives a ListView from a State value. In the default state the list shows the bound
 * DefaultItemsSource. The loading, empty, no-search-results and error states swap in internal
 * collections of StatefulPlaceholderViewModel items instead. OnAttachedTo builds those
 * collections, installs a StatefulListViewDataTemplateSelector that reads State back from this
 * behavior to pick a template, and then calls UpdateItemsSource. Setters that affect the shown
 * source write the value and re-run UpdateItemsSource, and the bindable-property callbacks route
 * external changes through those setters. Change notifications from the default source can also
 * trigger a full reload on the main thread.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;
using ObservableCollectionType = System.Collections.ObjectModel.ObservableCollection<LORVINOR.Forms.ViewModelBase>;

namespace LORVINOR.Forms
{
    public class StatefulListViewBehavior : Behavior<ListView>
    {
        /// <summary>
        /// Set only in OnAttachedTo; while it is null, UpdateItemsSource does nothing.
        /// </summary>
        ListView? associatedListView;

        StatefulListViewDataTemplateSelector? templateSelector;

        /// <summary>
        /// Holds LoadingPlaceholderCount placeholder items and is kept at that size by
        /// UpdatePlaceholderCount; it is null until OnAttachedTo runs.
        /// </summary>
        ObservableCollectionType? loadingItems;

        /// <summary>
        /// The empty, no-search-results and error collections each hold one placeholder item, so
        /// those states show a single row drawn with that state's template.
        /// </summary>
        ObservableCollectionType? emptyItems;

        ObservableCollectionType? noSearchResultsItems;

        ObservableCollectionType? errorItems;

        //Bindable properties
        public static readonly BindableProperty AutoManageEnabledProperty =
            BindableProperty.Create(
                propertyName: nameof(AutoManageEnabled),
                returnType: typeof(bool),
                declaringType: typeof(StatefulListViewBehavior),
                defaultValue: false,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The callback assigns through the CLR setter so that UpdateItemsSource runs; the setter's
        /// own SetValue stores an equal value, so this callback does not fire again. It then moves
        /// the collection-changed subscription from the old source to the new one, so only the
        /// current source can trigger reloads.
        /// </summary>
        public static readonly BindableProperty DefaultItemsSourceProperty =
            BindableProperty.Create(
                propertyName: nameof(DefaultItemsSource),
                returnType: typeof(IEnumerable),
                declaringType: typeof(StatefulListViewBehavior),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (b, o, n) =>
                {
                    (b as StatefulListViewBehavior)!.DefaultItemsSource = (IEnumerable)n!;
                    if (n != null && n is INotifyCollectionChanged)
                    {
                        (n as INotifyCollectionChanged)!.CollectionChanged += (b as StatefulListViewBehavior)!.HandleNotifyCollectionChangedEventHandler;
                    }
                    if (o != null && o is INotifyCollectionChanged)
                    {
                        (o as INotifyCollectionChanged)!.CollectionChanged -= (b as StatefulListViewBehavior)!.HandleNotifyCollectionChangedEventHandler;
                    }
                });

        /// <summary>
        /// Two-way by default. As with DefaultItemsSource, the callback routes through the setter
        /// to refresh the list.
        /// </summary>
        public static readonly BindableProperty StateProperty =
            BindableProperty.Create(
                propertyName: nameof(State),
                returnType: typeof(ListViewState),
                declaringType: typeof(StatefulListViewBehavior),
                defaultValue: ListViewState.Default,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (b, o, n) => { (b as StatefulListViewBehavior)!.State = (ListViewState)n; });

        /// <summary>
        /// Template properties have no change callback, so a new template takes effect only when
        /// the selector next runs.
        /// </summary>
        public static readonly BindableProperty DefaultTemplateProperty =
            BindableProperty.Create(
                propertyName: nameof(DefaultTemplate),
                returnType: typeof(DataTemplate),
                declaringType: typeof(StatefulListViewBehavior),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty LoadingTemplateProperty =
            BindableProperty.Create(
                propertyName: nameof(LoadingTemplate),
                returnType: typeof(DataTemplate),
                declaringType: typeof(StatefulListViewBehavior),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty EmptyTemplateProperty =
            BindableProperty.Create(
                propertyName: nameof(EmptyTemplate),
                returnType: typeof(DataTemplate),
                declaringType: typeof(StatefulListViewBehavior),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty NoSearchResultsTemplateProperty =
            BindableProperty.Create(
                propertyName: nameof(NoSearchResultsTemplate),
                returnType: typeof(DataTemplate),
                declaringType: typeof(StatefulListViewBehavior),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ErrorTemplateProperty =
            BindableProperty.Create(
                propertyName: nameof(ErrorTemplate),
                returnType: typeof(DataTemplate),
                declaringType: typeof(StatefulListViewBehavior),
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Defaults to two loading rows. The callback resizes the loading collection only after
        /// OnAttachedTo has created it; before that point, OnAttachedTo applies the current count
        /// itself.
        /// </summary>
        public static readonly BindableProperty LoadingPlaceholderCountProperty =
            BindableProperty.Create(
                propertyName: nameof(LoadingPlaceholderCount),
                returnType: typeof(int),
                declaringType: typeof(StatefulListViewBehavior),
                defaultValue: 2,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (b, o, n) =>
                {
                    var behavior = (b as StatefulListViewBehavior)!;
                    if (behavior.loadingItems != null)
                    {
                        behavior.UpdatePlaceholderCount((int)n);
                    }
                });

        /// <summary>
        /// The selection mode and grouping given here apply only in the default state;
        /// UpdateItemsSource turns both off for placeholder states.
        /// </summary>
        public static readonly BindableProperty DefaultSelectionModeProperty =
            BindableProperty.Create(
                propertyName: nameof(DefaultSelectionMode),
                returnType: typeof(ListViewSelectionMode),
                declaringType: typeof(StatefulListViewBehavior),
                defaultValue: ListViewSelectionMode.Single,
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty DefaultIsGroupingEnabledProperty =
            BindableProperty.Create(
                propertyName: nameof(DefaultIsGroupingEnabled),
                returnType: typeof(bool),
                declaringType: typeof(StatefulListViewBehavior),
                defaultValue: false,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// When true (the default), any change reported by the default source reloads the whole
        /// list. When false, the list relies on the ListView's own handling of the collection's
        /// events.
        /// </summary>
        public static readonly BindableProperty UpdateSourceOnNotifyCollectionChangeProperty =
            BindableProperty.Create(
                propertyName: nameof(UpdateSourceOnNotifyCollectionChange),
                returnType: typeof(bool),
                declaringType: typeof(StatefulListViewBehavior),
                defaultValue: true,
                defaultBindingMode: BindingMode.OneWay);

        protected override void OnAttachedTo(ListView bindable)
        {
            // The collections are built before anything reads them: UpdatePlaceholderCount
            // dereferences loadingItems, and the UpdateItemsSource call at the end may assign any
            // of them.
            this.loadingItems = new ObservableCollectionType();
            this.UpdatePlaceholderCount(this.LoadingPlaceholderCount);
            this.emptyItems = new ObservableCollectionType { new StatefulPlaceholderViewModel() };
            this.noSearchResultsItems = new ObservableCollectionType { new StatefulPlaceholderViewModel() };
            this.errorItems = new ObservableCollectionType { new StatefulPlaceholderViewModel() };
            this.associatedListView = bindable;
            // Mirrors the list view's binding context now and on every later change, so bindings
            // set on this behavior resolve against the same object as the list. Each change also
            // reaches OnBindingContextChanged and refreshes the source.
            this.BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += (sender, _) => { this.BindingContext = ((BindableObject)sender).BindingContext; };
            this.templateSelector = new StatefulListViewDataTemplateSelector(this);
            // The selector replaces any ItemTemplate already set on the list, so per-state
            // templates must be given through this behavior's template properties.
            this.associatedListView.ItemTemplate = this.templateSelector;
            // No separators and uneven rows are forced for every state, including the default one.
            this.associatedListView.SeparatorVisibility = SeparatorVisibility.None;
            this.associatedListView.HasUnevenRows = true;
            this.UpdateItemsSource();
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(ListView bindable)
        {
            base.OnDetachingFrom(bindable);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Bound values such as State and DefaultItemsSource may differ under the new context,
            // so the shown source is recomputed.
            this.UpdateItemsSource();
        }

        /// <summary>
        /// Recomputes what the list shows from State. Example: State Empty with AutoManageEnabled
        /// true gives ItemsSource emptyItems, IsEnabled false, SelectionMode None and grouping off.
        /// Back in Default, it gives DefaultItemsSource, IsEnabled true, and the configured
        /// selection mode and grouping.
        /// </summary>
        void UpdateItemsSource()
        {
            if (this.associatedListView == null)
            {
                return;
            }

            // Clearing first makes the next assignment a real change even when the same collection
            // is assigned again. The list then drops its cells and asks the template selector
            // again for the current state.
            this.associatedListView.ItemsSource = null;
            switch (this.State)
            {
                case ListViewState.Default:
                    this.associatedListView.ItemsSource = this.DefaultItemsSource;
                    break;
                case ListViewState.Loading:
                    this.associatedListView.ItemsSource = this.loadingItems;
                    break;
                case ListViewState.Empty:
                    this.associatedListView.ItemsSource = this.emptyItems;
                    break;
                case ListViewState.NoSearchResults:
                    this.associatedListView.ItemsSource = this.noSearchResultsItems;
                    break;
                case ListViewState.Error:
                    this.associatedListView.ItemsSource = this.errorItems;
                    break;
            }

            // When auto-management is off, IsEnabled is left unchanged in every state.
            if (this.AutoManageEnabled)
            {
                switch (this.State)
                {
                    case ListViewState.Default:
                        this.associatedListView.IsEnabled = true;
                        break;
                    case ListViewState.Loading:
                    case ListViewState.Empty:
                    case ListViewState.NoSearchResults:
                    case ListViewState.Error:
                        this.associatedListView.IsEnabled = false;
                        break;
                }
            }

            this.associatedListView.SelectionMode = this.State == ListViewState.Default ? this.DefaultSelectionMode : ListViewSelectionMode.None;
            // Placeholder collections are flat lists of view models, so grouping is not applied to
            // them.
            this.associatedListView.IsGroupingEnabled = this.State == ListViewState.Default ? this.DefaultIsGroupingEnabled : false;
        }

        /// <summary>
        /// Grows by appending new placeholders and shrinks by removing from the front. Example:
        /// from 2 items, a count of 5 appends 3; a count of 1 then removes the first 4. A count of
        /// zero empties the collection.
        /// </summary>
        void UpdatePlaceholderCount(int count)
        {
            while (this.loadingItems!.Count < count)
            {
                this.loadingItems.Add(new StatefulPlaceholderViewModel());
            }

            while (this.loadingItems.Count > count)
            {
                this.loadingItems.RemoveAt(0);
            }
        }

        /// <summary>
        /// This value only affects IsEnabled, and calling UpdateItemsSource applies it at once.
        /// </summary>
        public bool AutoManageEnabled
        {
            get => (bool)this.GetValue(AutoManageEnabledProperty);
            set
            {
                this.SetValue(AutoManageEnabledProperty, value);
                UpdateItemsSource();
            }
        }

        public IEnumerable DefaultItemsSource
        {
            get => (IEnumerable)this.GetValue(DefaultItemsSourceProperty);
            set
            {
                this.SetValue(DefaultItemsSourceProperty, value);
                UpdateItemsSource();
            }
        }

        public ListViewState State
        {
            get => (ListViewState)this.GetValue(StateProperty);
            set
            {
                this.SetValue(StateProperty, value);
                UpdateItemsSource();
            }
        }

        public DataTemplate DefaultTemplate
        {
            get => (DataTemplate)this.GetValue(DefaultTemplateProperty);
            set => this.SetValue(DefaultTemplateProperty, value);
        }

        public DataTemplate LoadingTemplate
        {
            get => (DataTemplate)this.GetValue(LoadingTemplateProperty);
            set => this.SetValue(LoadingTemplateProperty, value);
        }

        public DataTemplate EmptyTemplate
        {
            get => (DataTemplate)this.GetValue(EmptyTemplateProperty);
            set => this.SetValue(EmptyTemplateProperty, value);
        }

        public DataTemplate NoSearchResultsTemplate
        {
            get => (DataTemplate)this.GetValue(NoSearchResultsTemplateProperty);
            set => this.SetValue(NoSearchResultsTemplateProperty, value);
        }

        public DataTemplate ErrorTemplate
        {
            get => (DataTemplate)this.GetValue(ErrorTemplateProperty);
            set => this.SetValue(ErrorTemplateProperty, value);
        }

        /// <summary>
        /// This setter calls UpdatePlaceholderCount itself, while a binding update reaches it
        /// through the property callback. In the loading state the resized collection is already
        /// the list's source, so the change shows without a reload.
        /// </summary>
        public int LoadingPlaceholderCount
        {
            get => (int)this.GetValue(LoadingPlaceholderCountProperty);
            set
            {
                this.SetValue(LoadingPlaceholderCountProperty, value);
                this.UpdatePlaceholderCount(value);
            }
        }

        public ListViewSelectionMode DefaultSelectionMode
        {
            get => (ListViewSelectionMode)this.GetValue(DefaultSelectionModeProperty);
            set
            {
                this.SetValue(DefaultSelectionModeProperty, value);
                this.UpdateItemsSource();
            }
        }

        public bool DefaultIsGroupingEnabled
        {
            get => (bool)this.GetValue(DefaultIsGroupingEnabledProperty);
            set
            {
                this.SetValue(DefaultIsGroupingEnabledProperty, value);
                this.UpdateItemsSource();
            }
        }

        public bool UpdateSourceOnNotifyCollectionChange
        {
            get => (bool)this.GetValue(UpdateSourceOnNotifyCollectionChangeProperty);
            set => this.SetValue(UpdateSourceOnNotifyCollectionChangeProperty, value);
        }

        /// <summary>
        /// The collection event may be raised off the UI thread, so the reload is queued on the
        /// main thread. Each reported change, even a single insert, resets the whole ItemsSource.
        /// </summary>
        private void HandleNotifyCollectionChangedEventHandler(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.UpdateSourceOnNotifyCollectionChange)
            {
                Device.BeginInvokeOnMainThread(() => { this.UpdateItemsSource(); });
            }
        }
    }
}
