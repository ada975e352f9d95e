/*
 * Code-behind for a XAML view whose constructor builds its markup-defined content.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class CallToActionRemote : ContentView
    {
        public CallToActionRemote()
        {
            InitializeComponent();
        }
    }
}
