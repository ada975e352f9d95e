/*
 * Gives the partial page a parameterless constructor that builds its XAML-declared layout,
 * compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OfferDetailPage : ContentPageBase
    {
        public OfferDetailPage()
        {
            // Creates the controls declared in XAML.
            InitializeComponent();
        }
    }
}
