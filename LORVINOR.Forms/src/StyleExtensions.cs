using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public static class StyleExtensions
    {
        /// <summary>
        /// Gives the element the style held under the key, looked up in the resources of the element and its
        /// parents, then the application's. A key that no collection holds leaves the style as it is.
        /// </summary>
        public static void SetStyleFromCollection(this VisualElement element, string key)
        {
            for (Element current = element; current != null; current = current.Parent)
            {
                if (current is VisualElement visual && visual.Resources != null && visual.Resources.TryGetValue(key, out var value) && value is Style style)
                {
                    element.Style = style;
                    return;
                }
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue) && appValue is Style appStyle)
            {
                element.Style = appStyle;
            }
        }
    }
}
