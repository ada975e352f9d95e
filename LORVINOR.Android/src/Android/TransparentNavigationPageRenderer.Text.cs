using Android.Graphics;
using Android.Widget;

using Xamarin.Forms;
using LORVINOR.Forms;

using Color = Xamarin.Forms.Color;

namespace LORVINOR.Android
{
    public partial class TransparentNavigationPageRenderer
    {
        /// <summary>
        /// The bar's text takes the page's colour (its NavigationBarTextColor, else its bar text
        /// colour) and font; a page with none of its own falls back to the navigation page's
        /// defaults.
        /// </summary>
        void SetupPageTextAppearence(Page page)
        {
            if (page == null || Element == null)
            {
                return;
            }

            var color = (page as ContentPageBase)?.NavigationBarTextColor ?? Color.Default;
            if (color == Color.Default)
            {
                color = TransparentNavigationPage.GetNavTextColor(page);
            }

            if (color == Color.Default)
            {
                color = TransparentNavigationPage.DefaultTextColor;
            }

            Element.BarTextColor = color;

            var fontName = TransparentNavigationPage.GetFontName(page);
            TransparentNavigationPage.FontName = string.IsNullOrEmpty(fontName) ? TransparentNavigationPage.DefaultFontName : fontName;

            var bar = GetToolbar();
            for (var i = 0; bar != null && i < bar.ChildCount; i++)
            {
                if (bar.GetChildAt(i) is TextView title)
                {
                    title.Typeface = Typeface.Create(TransparentNavigationPage.FontName, TypefaceStyle.Normal);
                }
            }
        }
    }
}
