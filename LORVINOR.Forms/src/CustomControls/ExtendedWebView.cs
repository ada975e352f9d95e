/*
 * Adds a bindable float CornerRadius to a WebView; unless set, it reads as -1, and it binds
 * two-way by default.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms.CustomControls
{
    public class ExtendedWebView : WebView
    {
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(
            nameof(CornerRadius),
            typeof(float),
            typeof(ExtendedWebView),
            -1f, BindingMode.TwoWay);

        public float CornerRadius
        {
            get { return (float)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
    }
}
