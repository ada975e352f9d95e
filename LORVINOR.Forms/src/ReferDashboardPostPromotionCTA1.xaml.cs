/*
 * Code-behind for a Xamarin.Forms content view; InitializeComponent builds its children from XAML.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class ReferDashboardPostPromotionCTA1 : ContentView
    {
        public ReferDashboardPostPromotionCTA1()
        {
            InitializeComponent();
        }
    }
}
