using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The dashboard's default call to action: shows the view model's CallToActionContent.
    /// </summary>
    public class DefaultCallToActionView : ContentView
    {
        public DefaultCallToActionView()
        {
            this.SetBinding(ContentProperty, nameof(CallToActionViewModel.CallToActionContent));
        }
    }
}
