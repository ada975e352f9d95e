/*
 * Displays the given sharing options by binding the page's XAML to a view model built from those
 * options, this page and the essentials service, with a transparent navigation bar.
 */
using LORVINOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms
{
    public partial class SharingPage : ContentPageBase
    {
        public SharingPage(SharingOptionsModel model)
        {
            InitializeComponent();
            BindingContext = new SharingViewModel(this, model, Dependencies.EssentialsService);
            NavigationBarBGColor = Color.Transparent;
        }
    }
}
