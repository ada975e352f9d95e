/*
 * Sets up a page that binds to a view model built from the app's shared services; when the QR
 * scanner feature is available, it also adds a toolbar button that runs that view model's scan
 * command.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkoutVideosPage : ContentPageBase
    {
        public WorkoutVideosPage()
        {
            InitializeComponent();

            BindingContext = new WorkoutVideosViewModel(this, Dependencies.GALDALINServices, Dependencies.FeatureAvailability, Dependencies.DeepLinkService, Dependencies.Get<IPermissionService>());
            // The QR button is only added when the feature flag reports it available, so otherwise
            // the toolbar stays empty.
            if (Dependencies.FeatureAvailability.ShowQrCodeScanner.IsAvailable)
            {
                if (BindingContext is WorkoutVideosViewModel viewModel)
                {
                    // The item has no text and relies on the icon; tapping it executes the scan
                    // command with a null parameter.
                    var qrButton = new ToolbarItem(string.Empty, null, () => viewModel.QrScanCommand.Execute(null))
                    {
                        IconImageSource = "qr_icon",
                        AutomationId = "QrScanButton"
                    };
                    ToolbarItems.Add(qrButton);
                }
            }
        }
    }
}
