/*
 * Code-behind for a XAML content view that only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class ReferDashboardPostPromotionCTA3 : ContentView
    {
        public ReferDashboardPostPromotionCTA3()
        {
            // Builds the view's elements from the paired XAML.
            InitializeComponent();
        }
    }
}
