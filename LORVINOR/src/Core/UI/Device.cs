using Xamarin.Forms;

namespace LORVINOR.CrossCutting.Extensions
{
    /// <summary>
    /// Screen metrics and colors the XAML reads through x:Static: Android's standard status bar and
    /// toolbar heights, and the platform's own pull-to-refresh color.
    /// </summary>
    public class Device
    {
        public static Device Instance { get; } = new Device();

        public static double StatusBarHeightHeaderOffset => 24;

        public static double NavigationBarHeight => 56;

        public Color RefreshControlColor => Color.Default;
    }
}
