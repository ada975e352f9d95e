/*
 * Code-behind for a Xamarin.Forms view whose layout comes from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using LORVINOR.Utilities;
using FFImageLoading.Forms;

namespace LORVINOR.Forms
{
    public partial class ReferDashboardInPromotionCTA2 : ContentView
    {
        public ReferDashboardInPromotionCTA2()
        {
            // Builds the XAML layout; named elements stay unset until this call runs.
            InitializeComponent();
        }
    }
}
