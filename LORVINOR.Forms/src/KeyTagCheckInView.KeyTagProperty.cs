/*
 * Declares an attached string property on KeyTagCheckInView whose change handler renders a QR code
 * from each new key tag.
 */
using LORVINOR.Forms.CustomControls;
using LORVINOR.Utilities;
using LORVINOR.DTO;
using Xamarin.Forms;
using ZXing.Common;
using ZXing.Net.Mobile.Forms;

namespace LORVINOR.Forms
{
    public partial class KeyTagCheckInView
    {
        /// <summary>
        /// The default is null, so rendering first happens when a string is assigned.
        /// </summary>
        public static readonly BindableProperty KeyTagProperty = BindableProperty.CreateAttached(
            "keyTag",
            typeof(string),
            typeof(KeyTagCheckInView),
            null,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                // Null values and bindables of other types are ignored, so clearing the property
                // triggers no render.
                if (newValue is string keyTag && bindable is KeyTagCheckInView view)
                {
                    view.RenderQrCode(keyTag);
                }
            });
    }
}
