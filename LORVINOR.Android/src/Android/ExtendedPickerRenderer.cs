/*
 * Android picker renderer for ExtendedPicker. It centers the text when CenterTitle is set, and
 * drops native focus when the element loses focus or is disabled, before the base handling runs.
 */
using System.ComponentModel;

using Android.Content;
using Android.Views;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using LORVINOR.Forms;
using AndroidX.AppCompat.App;

namespace LORVINOR.Android
{
    public class ExtendedPickerRenderer : PickerRenderer
    {
        public ExtendedPickerRenderer(Context context) : base(context)
        {}

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender must be an ExtendedPicker, because the cast result is used without a null
            // check.
            if ((sender as ExtendedPicker).CenterTitle)
            {
                this.Control.Gravity = GravityFlags.CenterHorizontal;    
            }

            // Ensure Xamarin.Forms focus state propagates to native Android controls
            if ((e.PropertyName == VisualElement.IsFocusedProperty.PropertyName && !Element.IsFocused) ||
                (e.PropertyName == VisualElement.IsEnabledProperty.PropertyName && !Element.IsEnabled))
            {
                // Asks the native control to give up focus so its state matches the element's.
                OnFocusChangeRequested(sender, new VisualElement.FocusRequestArgs {Focus = false});
            }

            base.OnElementPropertyChanged(sender, e);
        }
    }
}
