/*
 * Scrolls a ListView, with animation, so that each newly selected item is brought into view.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ListViewScrollToSelectedBehavior : Behavior<ListView>
    {
        protected override void OnAttachedTo(ListView listview)
        {
            listview.ItemSelected += OnSelectedItemChange;
            base.OnAttachedTo(listview);
        }

        protected override void OnDetachingFrom(ListView listview)
        {
            listview.ItemSelected -= OnSelectedItemChange;
            base.OnDetachingFrom(listview);
        }

        /// <summary>
        /// MakeVisible only requires that the item be visible, rather than placing it at a fixed
        /// position in the list.
        /// </summary>
        private void OnSelectedItemChange(object sender, SelectedItemChangedEventArgs e)
        {
            ((ListView)sender).ScrollTo(e.SelectedItem, ScrollToPosition.MakeVisible, true);
        }
    }
}
