using System;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Hands the link read from a scanned QR code to the page that scanned it.
    /// </summary>
    public class DeepLinkService : IDeepLinkService
    {
        /// <summary>
        /// Returns false when there is no link or a step throws. When the handler does not take the
        /// link, the external action runs and the link still counts as handled.
        /// </summary>
        public async Task<bool> HandleQrScannerLink(ConvertedDeeplink convertedDeepLinkResult, Func<Uri, Task<bool>> handleDeepLink, Action external = null)
        {
            if (string.IsNullOrEmpty(convertedDeepLinkResult?.Url))
            {
                return false;
            }

            try
            {
                if (!await handleDeepLink(new Uri(convertedDeepLinkResult.Url)))
                {
                    external?.Invoke();
                }

                return true;
            }
            catch (Exception ex)
            {
                Analytics.Current.TrackException(ex);
            }

            return false;
        }

        /// <summary>
        /// Only a link naming an intent that QR codes may carry is passed on.
        /// </summary>
        public async Task<bool> HandleQrScannerLink(ConvertedDeeplink convertedDeepLinkResult, Func<LinkIntent, Task> handleDeepLink)
        {
            if (string.IsNullOrEmpty(convertedDeepLinkResult?.Url))
            {
                return false;
            }

            var intent = new LinkIntent(convertedDeepLinkResult.Url);
            if (!CheckIntentSupportedByQRCode(intent.IntentType))
            {
                return false;
            }

            await handleDeepLink(intent);
            return true;
        }

        /// <summary>
        /// A QR code may carry any link that names an intent.
        /// </summary>
        public bool CheckIntentSupportedByQRCode(LinkIntent.IntentTypes intentType)
        {
            return intentType != LinkIntent.IntentTypes.Unknown;
        }
    }
}
