/*
 * Routes scanned QR code deep links and decides which intent types a QR code may trigger. The
 * constructor fills a fixed whitelist of IntentTypes, and CheckIntentSupportedByQRCode tests
 * membership in it. HandleQrScannerLink turns a converted link's Url into a Uri and passes it to a
 * caller-supplied handler; if the handler declines, it calls a fallback callback instead, and it
 * reports the outcome as a bool.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using LORVINOR.Core.Interfaces;
using LORVINOR.Core.Utilities;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
    public class QRCodeDeepLinkService : IQRCodeDeepLinkService
    {
        readonly IDeviceService _deviceService;
        /// <summary>
        /// Filled once in the constructor and never changed afterwards; BiometricConsent appears
        /// twice, which has no effect because lookups only test membership.
        /// </summary>
        readonly List<IntentTypes> _qrCodeSupportedDeeplinks;

        public QRCodeDeepLinkService(IDeviceService deviceService)
        {
            _deviceService = deviceService;
            _qrCodeSupportedDeeplinks = new List<IntentTypes>
            {
                IntentTypes.BiometricConsent,
                IntentTypes.ResultsDownload6MWD,
                IntentTypes.ResultsDownload5STS,
                IntentTypes.ResultsDownload10MWS,
                IntentTypes.ResultsDownloadPACED200m,
                IntentTypes.ResultsDownloadNavette,
                IntentTypes.ResultsDownloadPACEDIncrementalWalkTest,
                IntentTypes.ResultsDownloadPPA,
                IntentTypes.ResultsDownloadGripStrength,
                IntentTypes.ResultsDownloadBalanceAndGaitTest,
                IntentTypes.ResultsDownloadTotalFootCarePackage,
                IntentTypes.ResultsDownloadVascularFootCarePackage,
                IntentTypes.ResultsDownloadHighRiskFootCarePackage,
                IntentTypes.ResultsDownload30SToSTest,
                IntentTypes.ResultsDownloadHAQ,
                IntentTypes.ResultsDownloadPF5A,
                IntentTypes.ResultsDownloadFFMQ,
                IntentTypes.ResultsDownloadKeyboardWarriorFingers,
                IntentTypes.ResultsDownloadEpicFingers,
                IntentTypes.ResultsDownloadAgilityGridTest,
                IntentTypes.ResultsDownloadAdv,

                IntentTypes.ResultsView6MWD,
                IntentTypes.ResultsView5STS,
                IntentTypes.ResultsView10MWS,
                IntentTypes.ResultsViewPACED200m,
                IntentTypes.ResultsViewNavette,
                IntentTypes.ResultsViewPACEDIncrementalWalkTest,
                IntentTypes.ResultsViewPPA,
                IntentTypes.ResultsViewGripStrength,
                IntentTypes.ResultsViewBalanceAndGaitTest,
                IntentTypes.ResultsViewTotalFootCarePackage,
                IntentTypes.ResultsViewVascularFootCarePackage,
                IntentTypes.ResultsViewHighRiskFootCarePackage,
                IntentTypes.ResultsView30SToSTest,
                IntentTypes.ResultsViewHAQ,
                IntentTypes.ResultsViewPF5A,
                IntentTypes.ResultsViewFFMQ,
                IntentTypes.ResultsViewKeyboardWarriorFingers,
                IntentTypes.ResultsViewEpicFingers,
                IntentTypes.ResultsViewAgilityGridTest,
                IntentTypes.ResultsViewAdv,
                IntentTypes.StudyConsent,

                IntentTypes.TrainingInfo,
                IntentTypes.TrainingStart,
                
                IntentTypes.BiometricConsent,

                IntentTypes.CreateAccountQr,
                IntentTypes.Login,
                IntentTypes.HidLoginQr,
                IntentTypes.NoteInfo,
                IntentTypes.MeasurementTrendInfo
            };
        }

        /// <summary>
        /// Returns false at once for a null input. Otherwise a declined link (the handler returns
        /// false) is passed to external and still counts as handled, so true means either path ran.
        /// Any exception is written to the console and yields false, whether it comes from the Uri
        /// constructor, the handler, or invoking external when it was left null. Example: the
        /// handler returns false and external completes, so the result is true; a Url of "not a
        /// uri" throws UriFormatException, so the result is false.
        /// </summary>
        public async Task<bool> HandleQrScannerLink(ConvertedDeeplink convertedDeepLinkResult, Func<Uri, Task<bool>> handleDeepLink, Func<Task> external = null)
        {
            if (convertedDeepLinkResult != null)
            {
                try
                {
                    // The Url must be an absolute URI, because new Uri(string) throws otherwise
                    // and the catch turns that into false.
                    var handled = await handleDeepLink.Invoke(new Uri(convertedDeepLinkResult.Url));

                    if (handled)
                    {
                        return true;
                    }
                    else
                    {
                        await external();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex);
                }
            }

            return false;
        }

        /// <summary>
        /// Linear search of the whitelist; any intent not listed in the constructor returns false.
        /// </summary>
        public bool CheckIntentSupportedByQRCode(IntentTypes intentType) => _qrCodeSupportedDeeplinks.Contains(intentType);
    }
}
