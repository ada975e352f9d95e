using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms 
{
    /// <summary>
    /// StackLayout with one child per ItemsSource item, made from ItemTemplate and kept in step
    /// with INotifyCollectionChanged events.
    /// </summary>
    public class ExtendedStackLayout : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(ExtendedStackLayout), null, BindingMode.OneWay, null,
                                    OnItemsSourceChanged, null);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create("ItemTemplate", typeof(DataTemplate), typeof(ExtendedStackLayout), null, BindingMode.OneWay, null,
                                    null, null, null);

        public IEnumerable ItemsSource
        {
            get
            {
                return (IEnumerable)GetValue(ItemsSourceProperty);
            }
            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }

        /// <summary>
        /// Views are built on the calling thread; only the Children edits are queued, each using
        /// the indices captured from its own event.
        /// </summary>
        private void ItemsSourceCollectionChangedEvent(object sender, NotifyCollectionChangedEventArgs e)
        {
            // This peculiar code structure is because iOS otherwise thinks the updates happen off the main thread,
            // even though they are triggered by an action in the main thread (a list fetch completing), because of this
            // tricky little mechanism:
            // The ItemsSource's NotifyCollectionChanged event dispatches to a delegate on a new thread, so we have to use MainThread.BeginInvokeOnMainThread to ensure a main-thread context
            // Otherwise, you get "instance not a UIKit object"
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    var newViews = new List<View>();
                    foreach (var item in e.NewItems)
                    {
                        newViews.Add(CreateChildView(item));
                    }

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        for (int i = 0; i < newViews.Count; i++)
                            Children.Insert(e.NewStartingIndex + i, newViews[i]);
                    });
                    break;
                case NotifyCollectionChangedAction.Move:
                    var elementsMoved = e.NewItems.Count;
                    var views = new List<View>();

                    for (int i = 0; i < elementsMoved; i++)
                    {
                        // Views are read before the queued removal, while they still sit at
                        // OldStartingIndex.
                        views.Add(Children[e.OldStartingIndex + i]);
                    }

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        for (int i = 0; i < elementsMoved; i++)
                        {
                            // Removing at one index repeatedly takes a contiguous block: three at
                            // index 1 removes children 1, 2 and 3.
                            Children.RemoveAt(e.OldStartingIndex);
                        }
                        for (int i = 0; i < elementsMoved; i++)
                        {
                            Children.Insert(e.NewStartingIndex + i, views[i]);
                        }
                    });

                    break;
                case NotifyCollectionChangedAction.Remove:
                    var elementsRemoved = e.OldItems.Count;

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        for (int i = 0; i < elementsRemoved; i++)
                        {
                            // Removing at one index repeatedly takes a contiguous block starting
                            // at OldStartingIndex.
                            Children.RemoveAt(e.OldStartingIndex);
                        }
                    });
                    break;
                case NotifyCollectionChangedAction.Reset:
                // Reset and any other action rebuild every child; with a null ItemsSource the
                // children are left as they are.
                default:
                    if (ItemsSource != null)
                    {
                        ResetViews();
                    }
                    break;

            }
        }

        public DataTemplate ItemTemplate
        {
            get
            {
                return (DataTemplate)GetValue(ItemTemplateProperty);
            }
            set
            {
                SetValue(ItemTemplateProperty, value);
            }
        }

        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            
            // Setting ItemsSource rebuilds here, while OnItemsSourceChanged moves the change
            // subscription; setting null leaves the children in place.
            if (propertyName == ItemsSourceProperty.PropertyName)
            {
                if (ItemsSource != null)
                {
                    ResetViews();
                }
            }
        }

        /// <summary>
        /// Builds all views first, then replaces the children in one queued step.
        /// </summary>
        private void ResetViews()
        {
            var childViews = new List<View>();
            foreach (var item in ItemsSource)
            {
                childViews.Add(CreateChildView(item));
            }

            // This peculiar code structure is because iOS otherwise thinks the updates happen off the main thread,
            // even though they are triggered by an action in the main thread (a list fetch completing), because of this
            // tricky little mechanism:
            // The ItemsSource's NotifyCollectionChanged event dispatches to a delegate on a new thread, so we have to use MainThread.BeginInvokeOnMainThread to ensure a main-thread context
            // Otherwise, you get "instance not a UIKit object"
            MainThread.BeginInvokeOnMainThread(() =>
            {
                Children.Clear();

                foreach (var view in childViews)
                {
                    Children.Add(view);
                }
            });
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldVal, object newVal)
        {
            IEnumerable enumerable = newVal as IEnumerable;
            var stackLayout = (LORVINOR.Forms.ExtendedStackLayout)bindable;

            // Subscribes to the new collection and unsubscribes from the old one, so a replaced
            // collection stops changing this layout.
            if (enumerable != null && newVal is INotifyCollectionChanged)
                (newVal as INotifyCollectionChanged).CollectionChanged += stackLayout.ItemsSourceCollectionChangedEvent; 

            if (oldVal != null && oldVal is INotifyCollectionChanged)
                (oldVal as INotifyCollectionChanged).CollectionChanged -= stackLayout.ItemsSourceCollectionChangedEvent; 
        }

        /// <summary>
        /// ItemTemplate must be set and its root must be a View. The item is set on the shared
        /// template before each CreateContent, so calls must not interleave.
        /// </summary>
        private View CreateChildView(object item)
        {
            ItemTemplate.SetValue(BindingContextProperty, item);
            return (View)ItemTemplate.CreateContent();
        }
    }
}

/*
    Usage:
            <local:ExtendedStackLayout Orientation="Vertical" ItemsSource="{Binding Views}">
                <local:ExtendedStackLayout.ItemTemplate>
                    <DataTemplate>
                        <Label Text="Hello World" TextColor="White" /> 
                    </DataTemplate>
                </local:ExtendedStackLayout.ItemTemplate>
            </local:ExtendedStackLayout>
*/
