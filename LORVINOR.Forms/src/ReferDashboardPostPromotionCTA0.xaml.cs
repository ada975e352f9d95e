/*
 * A content view with no logic of its own; its content is declared in its XAML.
 */
#region

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReferDashboardPostPromotionCTA0 : ContentView
    {
        public ReferDashboardPostPromotionCTA0()
        {
            // Builds the XAML-declared content; named elements are unset until this runs.
            InitializeComponent();
        }
    }
}
