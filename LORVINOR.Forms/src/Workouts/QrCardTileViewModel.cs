/*
 * Drives a tile that opens an in-app QR scanner behind a camera permission check and turns scans
 * into deep-link navigation. The OpenQrScanner command asks the permission service to run the
 * scanner-opening action for the camera permission, passing localized title and description texts.
 * The scanner page gets a callback that hands each scan result to the deep-link service, and a
 * command that sends a generic Workout link intent instead. HandleLinkIntent is passed to the
 * deep-link service and also used by that command; it pops the top page and dispatches the intent
 * on the main thread.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using FFImageLoading.Svg;
using FFImageLoading.Svg.Forms;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Forms.Scanner;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms.Workouts
{
    public class QrCardTileViewModel: ViewModelBase
    {
        #region Private Members

        private readonly IDeepLinkService _deepLinkService;
        private readonly IPFX _galdalinServices;
        private readonly IResourceService _resourceService;
        private readonly IExecutionDelegate _executionDelegate;
        private readonly IPermissionService _permissionService;

        #endregion

        #region Commands

        public ICommand OpenQrScanner => LazyCommandInitializer(() =>
                    new ExtendedCommand(QrScannerHandler, _executionDelegate));

        #endregion

        #region Lifecycle

        public QrCardTileViewModel(ContentPageBase pageBase, IExecutionDelegate execDelegate, IDeepLinkService deepLinkService, 
                                   IPFX galdalinServices, IResourceService resourceService, IPermissionService permissionService) : base(pageBase, null)
        {
            _executionDelegate = execDelegate;
            _deepLinkService = deepLinkService;
            _galdalinServices = galdalinServices;
            _resourceService = resourceService;
            _permissionService = permissionService;
        }

        #endregion

        #region Private Methods

        private async Task QrScannerHandler()
        {
            await _permissionService.RunWithPermission<Permissions.Camera>
                (() =>
                    {
                     
                        // The callback returns whatever the deep-link service reports for the
                        // scan, and passes HandleLinkIntent along so that service can start
                        // navigation.
                        var scanner = new ScannerPage((result =>
                            {
                                return _deepLinkService.HandleQrScannerLink(result, HandleLinkIntent);
                            }), _galdalinServices, _resourceService, new Command
                                            (
                                             async () => await HandleLinkIntent(new LinkIntent(LinkIntent.IntentTypes.Workout))
                                            ));
                        // The push is not awaited inside this action, so the permission call can
                        // finish before the scanner page appears.
                        PushPageAsync(scanner);
                    },
                     Strings.General_CameraPermissionsTitle, Strings.General_CameraPermissionsDescription);
        }

        private async Task HandleLinkIntent(LinkIntent intent)
        {
            // Navigation in Xamarin.Forms has to run on the UI thread, and this method is reached
            // from the scanner callback and command, so both steps are marshalled there.
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // The scanner is popped without animation before the deep link is handled, so the
                // new destination is not stacked on top of the scanner page.
                await Page?.Navigation?.PopAsync(false);
                DeepLinkUtilities.HandleDeepLink(intent);
            });
        }

        #endregion
    }
}
