/*
 * Carries a percentage plus a SkiaSharp radius and center point for drawing progress.
 */
using SkiaSharp;

namespace LORVINOR.Forms
{
    public class ProgressBarModel
    {
        public double Percentage { get; set; }

        public float Radius { get; set; }
        
        public SKPoint Center { get; set; }
    }
}
