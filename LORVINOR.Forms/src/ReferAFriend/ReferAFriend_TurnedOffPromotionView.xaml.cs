/*
 * Code-behind for a XAML-defined content view, with the XAML compiled at build time; it adds no
 * logic.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.ReferAFriend
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReferAFriend_TurnedOffPromotionView : ContentView
    {
        public ReferAFriend_TurnedOffPromotionView()
        {
            // Builds the controls declared in the paired XAML; without this call the view shows
            // nothing.
            InitializeComponent();
        }
    }
}
