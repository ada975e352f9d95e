/*
 * Code-behind for a content view whose constructor only loads its XAML layout.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class WeeklyWorkoutView : ContentView
    {
        public WeeklyWorkoutView()
        {
            this.InitializeComponent();
        }
    }
}
