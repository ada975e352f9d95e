/*
 * Runs a camera scanner that is active only while the page is visible and stops analysing frames
 * as soon as one result arrives. The scanned text is sent to the service to be converted into a
 * deep link, and the converted link goes to the caller's handler, which decides whether the scan
 * succeeded. A success is tracked in analytics, and analysis stays off. A failure is also tracked
 * and shows a popup. The popup either runs the primary command, which closes the page by default,
 * or resumes analysis through StartScanning.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static LORVINOR.Core.Analytics;
using Strings = LORVINOR.Forms.Resources.Strings;

namespace LORVINOR.Forms.Scanner
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScannerPage : ContentPageBase
    {
        /// <summary>
        /// Returns whether the caller accepted the converted link. That answer alone picks between
        /// the success event and the failure popup.
        /// </summary>
        private readonly Func<ConvertedDeeplink, Task<bool>> handleScanResult;
        private readonly Command _primaryCommand;
        private readonly IPFX galdalinService;
        private readonly IResourceService resourceService;

        public ScannerPage(
            Func<ConvertedDeeplink, Task<bool>> handleScanResult,
            IPFX galdalinService,
            IResourceService resourceService,
            Command primaryCommand = null
        )
        {
            this.handleScanResult = handleScanResult;
            this.galdalinService = galdalinService;
            this.resourceService = resourceService;
            // With no command supplied, the popup's primary button pops this page.
            _primaryCommand = primaryCommand ?? new Command(CloseScanner);

            InitializeComponent();
            ScannerView.OnScanResult += OnScanResult;
            ScannerView.Options = null;
            NavigationBarBGColor = Color.Transparent;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The scanning flag follows visibility, so the camera runs only while the page is
            // shown.
            ScannerView.IsScanning = true;
        }

        protected override void OnDisappearing()
        {
            ScannerView.IsScanning = false;
            base.OnDisappearing();
        }

        private void OnScanResult(ZXing.Result scanResult)
        {
            // Analysis is switched off before any async work so later frames raise no more results
            // while this one is handled. In this class only StartScanning turns it back on. The
            // remaining work, including the popup, is queued onto the main thread.
            ScannerView.IsAnalyzing = false;
            var analytics = new AnalyticsProperties();
            analytics.AddOrUpdate(PropertyKeys.MethodName, nameof(this.OnScanResult));
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (await TryParseScanValueAsync(scanResult.Text, analytics))
                {
                    Analytics.Current.TrackEvent(EventKeys.QrCodeScanned, analytics);
                }
                else
                {
                    ShowScanFailedPopup();
                    Analytics.Current.TrackEvent(EventKeys.QrScanFailed, analytics);
                }
            });
        }

        /// <summary>
        /// The result is true only when the text is not blank, the service returns a URL, and the
        /// handler accepts it. Blank text returns false without calling the service or adding any
        /// analytics properties.
        /// </summary>
        private async Task<bool> TryParseScanValueAsync(string text, AnalyticsProperties analytics)
        {
            var isValid = false;
            if (!string.IsNullOrWhiteSpace(text))
            {
                var response = await galdalinService.ConvertDeepLinkAsync(
                    text, UrlCategory.Default
                );

                var linkURL = response?.Result?.Url;
                if (linkURL != null)
                {
                    // A response whose Result has a null Url never reaches the handler, so isValid
                    // stays false.
                    isValid = await handleScanResult.Invoke(response.Result);
                }

                analytics.AddOrUpdate(PropertyKeys.QrCodeValue, text);

                if (isValid)
                {
                    analytics.AddOrUpdate(PropertyKeys.LinkURL, linkURL);
                }
                else
                {
                    // This branch also runs when the handler rejects a valid URL, and then the
                    // recorded error may be null.
                    analytics.AddOrUpdate(PropertyKeys.Error, response?.Error?.Message);
                }
            }

            return isValid;
        }

        /// <summary>
        /// The close button and a tap outside the popup both resume analysis.
        /// </summary>
        private void ShowScanFailedPopup()
        {
            var extendedConfirmationPopup = new ExtendedConfirmationPopup(
                Strings.QrCodePopupAlertLabel_Description,
                new PopupOptionModel
                {
                    SvgResourcePath = $"resource://{typeof(ScannerPage).Assembly.GetName().Name}.Resources.SvgImages.qr_icon.svg",
                    IconBorderColor = Color.White,
                    BackgroundIconColor = resourceService.Get<Color>(ResourceKeys.Global_Colors_TextDark_Primary),
                    Title = Strings.QrCodePopupAlertLabel_Title,
                    PrimaryButtonText = Strings.QrCodePopupAlertLabel_UnderlinedText,
                    SecondaryButtonButtonText = Strings.QrCodePopupAlertLabel_Close,
                    PrimaryCommand = _primaryCommand,
                    SecondaryButtonCommand = new Command(StartScanning),
                    ClickOutsideCommand = new Command(StartScanning)
                }
            );
            // The popup is shown fire-and-forget, so this method returns while it is still open.
            extendedConfirmationPopup.ShowAsync().DoNotAwait();
        }

        private void StartScanning()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Only analysis is resumed, because the scanning flag was never cleared.
                ScannerView.IsAnalyzing = true;
            });
        }

        public void CloseScanner()
        {
            // PopAsync is not awaited, and nothing happens when Navigation is null.
            Navigation?.PopAsync();
        }
    }
}
