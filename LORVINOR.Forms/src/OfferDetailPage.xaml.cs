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
            InitializeComponent();
            // The amenities' item template is built in code (AmenityItemTemplate); it is in place
            // before the view model reaches the XAML bindings that fill the amenities.
            Amenities.ItemTemplate = new DataTemplate(new AmenityItemTemplate().LoadDataTemplate);
            this.BindingContext = viewModel;
        }
    }
}
