using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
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
