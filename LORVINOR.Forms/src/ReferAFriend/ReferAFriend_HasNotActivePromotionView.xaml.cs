/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from its paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.ReferAFriend
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReferAFriend_HasNotActivePromotionView : ContentView
    {
        public ReferAFriend_HasNotActivePromotionView()
        {
            // Builds the XAML-declared children; named XAML elements stay null until this call.
            InitializeComponent();
        }
    }
}
