/*
 * View model for linking a membership account, either by scanning a barcode with the camera or by
 * entering it by hand. Both paths open a SecurityCheckMembershipPage modally: manual entry passes
 * no text, and scanning passes the scanned barcode text. Scanning runs only with camera
 * permission. It then pushes a ZXing scanner page, and the first result that passes
 * ValidateBarcode stops the scan, removes that page and opens the check page. The isScanning flag
 * is shared between CreateScannerPageAsync and the scan-result handler. The appearing and
 * disappearing handlers switch Android's soft-input mode between Resize and Pan.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Forms.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;
using LORVINOR.Core;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    public class LinkAccountViewModel : ViewModelBase
    {
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Set true when a scanner page is pushed and false after the first accepted result, so
        /// later results from the same scan are ignored.
        /// </summary>
        private bool isScanning;

        public LinkAccountViewModel(ContentPageBase linkMembershipPage, IPermissionService permissionService)
            : base(linkMembershipPage)
        {
            _permissionService = permissionService;
        }

        #region Commands

        public ICommand ScanBarcodeCommand =>
            LazyCommandInitializer(
                () =>
                new ExtendedCommand(
                    ScanBarcodeHandler,
                    this,
                    nameof(LinkAccountViewModel) + ".ScanBarcode"));

        public ICommand ManualBarcodeEntryCommand =>
            LazyCommandInitializer(
                () =>
                new ExtendedCommand(
                    async () =>
                    {
                        await PushPageModalAsync(new TransparentNavigationPage(new SecurityCheckMembershipPage(true, "")));
                    },
                    this,
                    nameof(LinkAccountViewModel) + ".ManualBarcodeEntry"));

        public ICommand AppearingCommand => LazyCommandInitializer(() => new Command(AppearingCommandHandler));

        public ICommand DisappearingCommand => LazyCommandInitializer(() => new Command(DisappearingCommandHandler));

        #endregion

        #region Command Handlers

        async Task ScanBarcodeHandler()
        {
            // The scanner page is created only through the permission service, which is given the
            // camera permission type and the title and description strings.
            await _permissionService.RunWithPermission<Permissions.Camera>(async () => 
            {
                await CreateScannerPageAsync(); 
            },
            Strings.General_CameraPermissionsTitle, Strings.General_CameraPermissionsDescription);
        }

        void AppearingCommandHandler()
        {
            var xamarinAppliction = App.Current;

            if (xamarinAppliction == null)
            {
                return;
            }

            // While this page is visible, Android resizes the window for the soft keyboard.
            // DisappearingCommandHandler sets it back to Pan, so the two handlers must run as a
            // pair.
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(
                xamarinAppliction.On<Xamarin.Forms.PlatformConfiguration.Android>(),
                Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
        }

        void DisappearingCommandHandler()
        {
            var xamarinAppliction = App.Current;

            if (xamarinAppliction == null)
            {
                return;
            }

            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(
                xamarinAppliction.On<Xamarin.Forms.PlatformConfiguration.Android>(),
                Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Pan);
        }

        #endregion

        #region Async Methods

        async Task CreateScannerPageAsync()
        {
            // Only CODE_128, CODE_39 and QR codes are decoded. TryHarder and TryInverted trade
            // speed for better recognition of hard-to-read or light-on-dark codes.
            var ops = new MobileBarcodeScanningOptions
            {
                AutoRotate = true,
                TryHarder = true,
                TryInverted = true,
                DelayBetweenAnalyzingFrames = 5,
                DelayBetweenContinuousScans = 5,
                PossibleFormats = new System.Collections.Generic.List<ZXing.BarcodeFormat>
                {
                    ZXing.BarcodeFormat.CODE_128,
                    ZXing.BarcodeFormat.CODE_39,
                    ZXing.BarcodeFormat.QR_CODE
                }
            };

            var overlay = new ZXingDefaultOverlay
            {
                ShowFlashButton = false,
                TopText = Strings.Scan_Your_Membership_Keytag
            };

            // The overlay is its own binding source, so its controls read properties such as
            // TopText from the overlay itself.
            overlay.BindingContext = overlay;

            var scanPage = new ZXingScannerPage(ops, overlay);
            // Copies only the top padding of the hosting page, so the scanner sits below the same
            // top inset.
            scanPage.Padding = new Xamarin.Forms.Thickness(0, Page.Padding.Top, 0, 0);
            // Must be true before results arrive, or the handler would drop every scan.
            isScanning = true;

            await PushPageAsync(scanPage);

            // Results can keep arriving while the camera runs. Invalid or blank text leaves
            // scanning on, so the user can try again.
            scanPage.OnScanResult += async (result) =>
            {
                if (isScanning)
                {
                    if (!string.IsNullOrWhiteSpace(result?.Text) && ValidateBarcode(result.Text))
                    {
                        isScanning = false;
                        scanPage.IsScanning = false;

                        Logger.Current.Debug(result.Text);

                        // Page navigation is sent to the main thread because the result event may
                        // be raised off the UI thread.
                        await Device.InvokeOnMainThreadAsync(
                            async () =>
                            {
                                RemovePage(scanPage);
                                await PushPageModalAsync(new TransparentNavigationPage(new SecurityCheckMembershipPage(true, result.Text)));
                            });
                    }
                }
            };
        }

        #endregion

        #region Barcode Methods

        /// <summary>
        /// When the config flag is off, every non-blank barcode is accepted. When it is on, the
        /// text must fully match one pattern. For example, "rfAB12cd34" ("RF" in any case plus 8
        /// letters or digits) matches the third pattern, while "60" followed by 15 digits fails the
        /// first.
        /// </summary>
        bool ValidateBarcode(string barcode)
        {
            var enableRegex = AppConfiguration.Current.Get((c) => c.Settings.EnableCameraBarcodeReaderRegexFilter);

            if (enableRegex) 
            {
                string[] regexStrings =
                {
                    @"^60\d{16}$",
                    @"^1\d{10}$",
                    @"^(R|r)(F|f)(\d|[A-Z]|[a-z]){8}$",
                    @"^(P|p)(F|f)(B|b|C|c)\d{8}([A-Z]|[a-z])$",
                    @"^(N|n)(F|f)(\d|[A-Z]|[a-z]){8}$"
                };

                foreach (var regexString in regexStrings)
                {
                    var match = System.Text.RegularExpressions.Regex.Match(barcode, regexString);

                    if (match.Success)
                    {
                        return true;
                    }
                }

                // No pattern matched, so the scan is rejected and the scanner stays open.
                return false;
            }

            return true;
        }

        #endregion
    }
}
