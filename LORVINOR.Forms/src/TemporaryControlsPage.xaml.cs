/*
 * Page marked as requiring the ShowDebugPage feature; its view model is handed the page itself.
 */
using LORVINOR.Core;

namespace LORVINOR.Forms
{
    [RequiredFeatures(new string[] { "ShowDebugPage" })]
    public partial class TemporaryControlsPage : ContentPageBase
    {
        public TemporaryControlsPage()
        {
            // Set before InitializeComponent so bindings built from the XAML already have their
            // source.
            BindingContext = new TemporaryControlsViewModel(this);
            InitializeComponent();
        }
    }
}
