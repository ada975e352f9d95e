/*
 * Hosts the welcome packet web view. The page builds its layout from compiled XAML, then binds to
 * a new WelcomePacketViewModel given this page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelcomePacketPage : ContentPageBase
    {
        #region Constructor

        public WelcomePacketPage()
        {
            InitializeComponent();
            BindingContext = new WelcomePacketViewModel(this);
        }

        #endregion
    }
}
