/*
 * Code-behind for build-time-compiled XAML; the constructor only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemoteLayoutBindingTester : ContentPageBase
    {
        public RemoteLayoutBindingTester()
        {
            // Named XAML elements stay null until this generated call runs.
            InitializeComponent();
        }
    }
}
