/*
 * For ExtendedViewCell items with SelectedStyleTransparent, makes the hosting Android ListView
 * draw no selection highlight by giving it a transparent selector and cache color hint; the cell
 * view from the base renderer is returned unchanged.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using LORVINOR.Android;
using LORVINOR.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ExtendedViewCell), typeof(ExtendedViewCellRendererAndroid))]
namespace LORVINOR.Android
{
    /// <summary>
    /// Used for non-default SelectedStyles on Android. 
    /// </summary>
    public class ExtendedViewCellRendererAndroid : ViewCellRenderer
    {
        protected override global::Android.Views.View GetCellCore(Xamarin.Forms.Cell item, global::Android.Views.View convertView, global::Android.Views.ViewGroup parent, global::Android.Content.Context context)
        {
            global::Android.Views.View cell = base.GetCellCore(item, convertView, parent, context);

            if ((item as ExtendedViewCell).SelectedStyleTransparent && parent is ListView)
            {
                ListView listView = parent as ListView;
                // The selector belongs to the whole list, so one such cell clears the highlight
                // for every row, and the call repeats each time a cell is built.
                listView.SetSelector(global::Android.Resource.Color.Transparent);
                listView.CacheColorHint = Color.Transparent;
            }

            return cell;
        }
    }
}
