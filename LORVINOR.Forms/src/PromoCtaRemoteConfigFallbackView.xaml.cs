using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Fallback View when is not possible to load the remote xaml file. If this view is shown in the app, the remote 
    /// config system has failed. This is unexpected and should not happen in production.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromoCtaRemoteConfigFallbackView : ContentView
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        public PromoCtaRemoteConfigFallbackView()
        {
            // The XAML defines an empty view with a negative margin, so a missing remote layout
            // shows no content.
            InitializeComponent();
        }
    }
}
