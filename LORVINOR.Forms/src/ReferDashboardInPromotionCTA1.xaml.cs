/*
 * Xamarin.Forms content view whose layout comes from its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class ReferDashboardInPromotionCTA1 : ContentView
    {
        public ReferDashboardInPromotionCTA1()
        {
            // Builds the XAML-declared elements; these are not created until this runs.
            InitializeComponent();
        }
    }
}
