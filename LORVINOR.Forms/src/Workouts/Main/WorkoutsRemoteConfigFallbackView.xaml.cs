/*
 * Code-behind for a XAML content view that does nothing beyond loading its compiled markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Workouts.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkoutsRemoteConfigFallbackView : ContentView
    {
        public WorkoutsRemoteConfigFallbackView()
        {
            InitializeComponent();
        }
    }
}
