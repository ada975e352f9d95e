/*
 * Packs a size and a MeasureSpecMode into one Android measure-spec integer.
 */
using Android.Views;

namespace LORVINOR.Android
{
    static class MeasureSpecFactory
    {
        public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
        {
            // Adding the two matches the usual bitwise combination only while size fits below the
            // mode's top two bits.
            return size + (int)mode;
        }
    }
}
