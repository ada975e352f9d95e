/*
 * Sharpnado horizontal list view subclassed with no added behavior.
 */
using Sharpnado.Presentation.Forms.RenderedViews;
using Xamarin.Forms;
namespace LORVINOR.Forms
{
    public class SharpnadoHorizontalListView : HorizontalListView
    {
        public SharpnadoHorizontalListView() : base()
        {

        }
    }
}
