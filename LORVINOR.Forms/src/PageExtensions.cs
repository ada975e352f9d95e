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
                PFAssert.Fail($"[PageExtensions.CleanupPage] Page cannot be cleaned up{page.GetType().ToString()}");
            }
        }

        /// <summary>
        /// The page shown inside the page: a navigation page's top page, a tabbed page's selected
        /// page, a flyout's detail, followed down; any other page is itself.
        /// </summary>
        public static Page GetCurrentPage(this Page page)
        {
            switch (page)
            {
                case NavigationPage navigationPage:
                    return navigationPage.CurrentPage?.GetCurrentPage();
                case MultiPage<Page> multiPage:
                    return multiPage.CurrentPage?.GetCurrentPage();
                case FlyoutPage flyoutPage:
                    return flyoutPage.Detail?.GetCurrentPage();
                default:
                    return page;
            }
        }

        /// <summary>
        /// The binding context as T, or null when it is of another type.
        /// </summary>
        public static T BindingContextTyped<T>(this BindableObject bindable) where T : class
        {
            return bindable?.BindingContext as T;
        }

        /// <summary>
        /// The object as T, or null when it is of another type.
        /// </summary>
        public static T TryCast<T>(this object obj) where T : class
        {
            return obj as T;
        }
    }
}
