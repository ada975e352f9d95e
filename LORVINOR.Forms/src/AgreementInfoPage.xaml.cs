/*
 * Loads the page's XAML, binds a view model built from this page and shared services, and makes
 * the navigation bar transparent.
 */
using Xamarin.Forms;
namespace LORVINOR.Forms
{
    public partial class AgreementInfoPage : ContentPageBase
    {
        public AgreementInfoPage()
        {
            InitializeComponent();
            // The view model receives this page itself alongside three services from
            // Core.Dependencies.
            BindingContext = new AgreementInfoViewModel(this, Core.Dependencies.GALDALINServices, Core.Dependencies.ShareService, Core.Dependencies.Localize);
            NavigationBarBGColor = Color.Transparent;
        }
    }
}
