using System;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public static class PageExtensions
    {
        /// <summary>
        /// Every page must implement ICleanupable. ZXingScannerPage is the only type exempt from
        /// the assertion.
        /// </summary>
        public static void CleanupPage(this Page page)
        {
            if (page is ICleanupable)
            {
                (page as ICleanupable).Cleanup();
            }
            else if (!(page is ZXing.Net.Mobile.Forms.ZXingScannerPage))
            {
                PFAssert.Fail($"[PageExtensions.CleanupPage] Page cannot be cleaned up{((Object)page).GetType().ToString()}");
            }
        }
    }
}
