using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    /// <summary>
    /// View supporting the rendering of a Call to action in the Dashboard
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromoCtaTileView : ExtendedFrame
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PromoCtaTileView()
        {
            // The XAML names the fallback by a string. Renaming PromoCtaRemoteConfigFallbackView
            // means updating LocalFallbackClassName.
            InitializeComponent();
        }
    }
}
