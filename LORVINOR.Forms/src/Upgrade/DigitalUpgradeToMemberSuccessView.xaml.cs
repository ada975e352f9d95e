/*
 * Code-behind for a content view whose constructor only builds its XAML-declared layout through
 * InitializeComponent.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Upgrade
{
    public partial class DigitalUpgradeToMemberSuccessView : ContentView
    {
        public DigitalUpgradeToMemberSuccessView()
        {
            InitializeComponent();
        }
    }
}
