/*
 * Handles links read from QR codes by passing the converted link, as a Uri or a LinkIntent, to a
 * caller-supplied handler, and reports which intent types QR codes may carry.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    public interface IDeepLinkService
    {
        Task<bool> HandleQrScannerLink(ConvertedDeeplink convertedDeepLinkResult, Func<Uri, Task<bool>> handleDeepLink, Action external = null);

        Task<bool> HandleQrScannerLink(ConvertedDeeplink convertedDeepLinkResult, Func<LinkIntent, Task> handleDeepLink);

        bool CheckIntentSupportedByQRCode (LinkIntent.IntentTypes intentType);
    }
}
