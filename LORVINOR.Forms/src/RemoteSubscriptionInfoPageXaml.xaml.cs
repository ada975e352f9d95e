/*
 * A content view whose layout comes entirely from its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemoteSubscriptionInfoPageXaml : ContentView
    {
        public RemoteSubscriptionInfoPageXaml()
        {
            // Builds the elements declared in the XAML; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
