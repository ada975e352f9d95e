/*
 * Handles a link read by the QR scanner, given the caller's deep-link handler and an optional
 * external callback, and reports which intent types QR codes support.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
    public interface IQRCodeDeepLinkService
    {
        Task<bool> HandleQrScannerLink(
            ConvertedDeeplink convertedDeepLinkResult,
            Func<Uri, Task<bool>> handleDeepLink,
            Func<Task> external = null);

        bool CheckIntentSupportedByQRCode(IntentTypes intentType);
    }
}
