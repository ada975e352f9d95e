using Xamarin.Forms;

namespace LORVINOR.Android
{
    public static class ElementExtensions
    {
        /// <summary>
        /// The nearest ancestor of type T, or null when there is none.
        /// </summary>
        public static T FindParent<T>(this Element element) where T : Element
        {
            for (var parent = element?.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is T found)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
