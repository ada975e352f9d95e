namespace LORVINOR.Android.Utilities
{
    public static class DimensionExtensions
    {
        /// <summary>
        /// Density-independent pixels to screen pixels (dp times the display density).
        /// </summary>
        public static float DpToPixels(this float dp)
        {
            return dp * global::Android.App.Application.Context.Resources.DisplayMetrics.Density;
        }
    }
}
