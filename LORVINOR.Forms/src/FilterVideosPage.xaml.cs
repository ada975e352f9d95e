/*
 * Page whose XAML-defined controls bind to the workout videos view model passed to its
 * constructor.
 */
using Xamarin.Forms;
using LORVINOR.Utilities;
using Xamarin.Essentials;

namespace LORVINOR.Forms
{
    public partial class FilterVideosPage : ContentPageBase
    {
        public FilterVideosPage(WorkoutVideosViewModel workoutsVideoViewModel)
        {
            // Set before InitializeComponent, so the XAML bindings resolve against this view model
            // as they are created.
            BindingContext = workoutsVideoViewModel;
            InitializeComponent();
        }
    }
}
