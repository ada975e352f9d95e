/*
 * Paints a radial gradient that fills the whole canvas view inside a rounded rectangle, redrawing
 * from scratch on every paint. Center is given as fractions of the canvas width and height, Radius
 * as a fraction of its height, and the two offsets place the start and end colour stops along the
 * radius.
 */
using LORVINOR.Utilities;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class RadialGradientBox : SKCanvasView
    {
        /// <summary>
        /// Fractional position: (0.5, 0.5) on a 200×100 canvas puts the gradient centre at pixel
        /// (100, 50).
        /// </summary>
        public Point Center { get; set; }

        /// <summary>
        /// Scaled by canvas height only: 0.5 on a 100-pixel-high canvas gives a 50-pixel radius,
        /// whatever the width.
        /// </summary>
        public float Radius { get; set; }

        public float Offset1 { get; set; }

        public float Offset2 { get; set; }

        public float CornerRadius { get; set; }

        public Color StartColor { get; set; }

        public Color EndColor { get; set; }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs args)
        {
            base.OnPaintSurface(args);

            SKImageInfo info = args.Info;
            SKSurface surface = args.Surface;
            SKCanvas canvas = surface.Canvas;

            // Clears the previous frame first, so transparent corners outside the rounded
            // rectangle do not keep old pixels.
            canvas.Clear();

            using (SKPaint paint = new SKPaint
            {
                IsAntialias = true,
                Style = SKPaintStyle.Fill,
                Shader = SKShader.CreateRadialGradient(new SKPoint((float)(Center.X * info.Width), (float)(Center.Y * info.Height)),
                                                        Radius * info.Height,
                                                        new SKColor[] { StartColor.ToSKColor(), EndColor.ToSKColor() },
                                                        new float[] { Offset1, Offset2 }, SKShaderTileMode.Clamp)
            })
            {
                // CornerRadius is doubled before use, so 8 draws corners with a 16-pixel radius.
                canvas.DrawRoundRect(new SKRect(0, 0, info.Width, info.Height), ((float)CornerRadius) * 2, ((float)CornerRadius) * 2, paint);
            }
        }
    }
}
