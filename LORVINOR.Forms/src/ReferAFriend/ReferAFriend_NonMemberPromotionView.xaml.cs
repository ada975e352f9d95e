/*
 * Code-behind for a content view whose XAML layout is compiled at build time; the constructor only
 * loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using LORVINOR.Forms.XAML_Extensions;
using LORVINOR.Forms.Resources;


namespace LORVINOR.Forms.ReferAFriend
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReferAFriend_NonMemberPromotionView : ContentView
    {
        public ReferAFriend_NonMemberPromotionView()
        {
            // Named XAML elements stay null until this call builds the view tree.
            InitializeComponent();
        }


    }
}
