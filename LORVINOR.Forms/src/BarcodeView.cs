/*
 * Subclasses the ZXing barcode image view in this namespace and adds no behavior.
 */
using Xamarin.Forms.Internals;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;
using ZXing.Mobile;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    public class BarcodeView : ZXingBarcodeImageView
    {
        public BarcodeView()
        {
        }
    }
}
