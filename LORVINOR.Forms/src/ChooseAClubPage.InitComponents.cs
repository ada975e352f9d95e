/*
 * Overrides the base page's component-setup hook so that this page builds its controls by calling
 * InitializeComponent from its partial class.
 */
using Naxam.Controls.Forms;
using Naxam.Mapbox;
using Naxam.Mapbox.Annotations;
using Newtonsoft.Json;
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [DoesNotRequireAdvancedInitialChecks]
    public partial class ChooseAClubPage : ContentPageBase
    {
        protected override void InitComponents()
        {
            InitializeComponent();
        }   
    }
}
