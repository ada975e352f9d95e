/*
 * Builds the page from its markup, then gives its overlay a gradient from transparent into a color
 * shared across the app.
 */
using FFImageLoading.Forms;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Xamarin.Forms.NavigationPage;

namespace LORVINOR.Forms
{
    public partial class InformationalWorkoutPage : ContentPageBase
    {
        public InformationalWorkoutPage()
        {
            InitializeComponent();
            // This runs after InitializeComponent, which creates Overlay; the color is looked up
            // in application resources on each construction.
            Overlay.GradientColors = new[]
            {
                Color.Transparent.ToSnapColor(),
                ((Color)Application.Current.Resources["TransparentWhiteGradientColor"]).ToSnapColor(),
                ((Color)Application.Current.Resources["TransparentWhiteGradientColor"]).ToSnapColor()
            };
        }
    }
}
