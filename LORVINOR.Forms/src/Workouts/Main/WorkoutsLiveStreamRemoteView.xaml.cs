/*
 * Code-behind for a XAML content view; the constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Workouts.Main
{
    public partial class WorkoutsLiveStreamRemoteView : ContentView
    {
        public WorkoutsLiveStreamRemoteView()
        {
            InitializeComponent();
        }
    }
}
