/*
 * Declares a Xamarin.Forms content view whose code-behind only loads its build-time-compiled XAML
 * layout.
 */
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReferDashboardInPromotionCTA0 : ContentView
    {
        public ReferDashboardInPromotionCTA0()
        {
            // Builds the XAML-declared children; named elements exist only after this call.
            InitializeComponent();
        }

    }
}
