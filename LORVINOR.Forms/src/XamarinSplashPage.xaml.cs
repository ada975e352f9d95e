/*
 * Code-behind for a splash page that only loads its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Forms;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class XamarinSplashPage : ContentPage, ICleanupable
    {
        public XamarinSplashPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Required by ICleanupable; calling it has no effect.
        /// </summary>
        public void Cleanup()
        {
        }
    }
}
