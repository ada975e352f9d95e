/*
 * An attached property that lets a view model drive a ListView's refresh indicator by binding a
 * ListViewState instead of IsRefreshing directly.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The state of a list's content: while it is Loading the list shows its refresh indicator.
    /// </summary>
    public static class ListViewExtensions
    {
        public static readonly BindableProperty ListViewStateProperty =
            BindableProperty.CreateAttached("ListViewState", typeof(ListViewState), typeof(ListViewExtensions), ListViewState.Default, propertyChanged: OnListViewStateChanged);

        public static ListViewState GetListViewState(BindableObject view)
        {
            return (ListViewState)view.GetValue(ListViewStateProperty);
        }

        public static void SetListViewState(BindableObject view, ListViewState value)
        {
            view.SetValue(ListViewStateProperty, value);
        }

        static void OnListViewStateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // On anything but a ListView the value is kept but does nothing. Every state but
            // Loading, including Error and Empty, clears IsRefreshing, so a failed load also stops
            // the spinner.
            if (bindable is ListView listView)
                listView.IsRefreshing = (ListViewState)newValue == ListViewState.Loading;
        }
    }
}
