/*
 * Wraps the ActivityList control and exposes scrolling to callers: the constructor publishes a
 * command, through a bindable property, that jumps without animation to the first item, and
 * ScrollTo passes straight through to the list.
 */
using System.Collections.Generic;
using System.Linq;
using LORVINOR.Forms.Resources;
using System.Windows.Input;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class ActivityListView : ContentView
    {
        /// <summary>
        /// OneWayToSource means the view supplies this command to the bound source.
        /// </summary>
        public static readonly BindableProperty ScrollToTopCommandProperty = BindableProperty.Create(nameof(ScrollToTopCommand), typeof(ICommand), typeof(ActivityListView), null, BindingMode.OneWayToSource);
        public ICommand ScrollToTopCommand
        {
            get => (ICommand)GetValue(ScrollToTopCommandProperty);
            set => SetValue(ScrollToTopCommandProperty, value);
        }

        public ActivityListView()
        {
            InitializeComponent();
            // Setting the value here pushes the command out to the binding; without it the source
            // receives null.
            SetValue(ScrollToTopCommandProperty, new Command(OnScrollToTopCommandAsync));
        }


        private void OnScrollToTopCommandAsync()
        {
            // If ItemsSource is null, not an IEnumerable<object>, or empty, item is null and
            // nothing scrolls.
            var item = (ActivityList.ItemsSource as IEnumerable<object>)?.FirstOrDefault();
            if (item != null)
                ActivityList.ScrollTo(item, ScrollToPosition.MakeVisible, false);
        }

        public void ScrollTo(object item, ScrollToPosition position, bool animated)
        {
            ActivityList.ScrollTo(item, position, animated);
        }
    }
}
