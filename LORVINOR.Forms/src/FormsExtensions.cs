using System.Collections.Generic;
using System.Threading.Tasks;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Extension methods the pages and view models call on strings, lists, colours and views.
    /// </summary>
    public static class FormsExtensions
    {
        /// <summary>
        /// First letter upper case, the rest unchanged: "legs" gives "Legs".
        /// </summary>
        public static string Capitalized(this string text)
            => string.IsNullOrEmpty(text) ? text : char.ToUpper(text[0]) + text.Substring(1);

        /// <summary>
        /// The items joined by ", ", e.g. "Dumbbells, Mat".
        /// </summary>
        public static string GetStringList(this List<string> items) => string.Join(", ", items);

        public static ImageSource GetImageNamed(this string name) => ImageResourceExtension.GetImageNamed(name);

        public static SKColor ToSnapColor(this Color color) => color.ToSKColor();

        /// <summary>
        /// The view's Y inside the given ancestor layout: the sum of the Y of the view and of each
        /// parent below that layout.
        /// </summary>
        public static double GetYInLayout(this View view, Element layout)
        {
            double y = 0;
            for (var element = (VisualElement)view; element != null && element != layout; element = element.Parent as VisualElement)
            {
                y += element.Y;
            }
            return y;
        }

        /// <summary>
        /// Fades the view in, keeps it shown for duration milliseconds, then fades it out again.
        /// </summary>
        public static async Task ShowAsToast(this VisualElement view, int duration, uint fadeLength)
        {
            view.IsVisible = true;
            await view.FadeTo(1, fadeLength);
            await Task.Delay(duration);
            await view.FadeTo(0, fadeLength);
        }
    }
}
