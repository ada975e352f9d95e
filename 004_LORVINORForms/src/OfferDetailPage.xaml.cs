using LORVINOR.Utilities;
using LORVINOR.Forms.Common;
using LORVINOR.Forms.Common.Themes;
using LORVINOR.Forms.Controls;
using LORVINOR.Forms.Model;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlFilePath("ClubInfo/OfferDetailPage.xaml")]
    public partial class OfferDetailPage : ContentPageBase
    {
        public OfferDetailPage(OfferDetailViewModel viewModel)
        {
            // Set before InitializeComponent so the XAML bindings see the view model as soon as
            // they are created.
            this.BindingContext = viewModel;
            InitializeComponent();
        }
    }
}
