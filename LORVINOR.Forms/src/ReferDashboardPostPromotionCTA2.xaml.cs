/*
 * Code-behind for a content view whose layout is defined entirely in its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReferDashboardPostPromotionCTA2 : ContentView
    {
        public ReferDashboardPostPromotionCTA2()
        {
            // Builds the XAML-declared children; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
