// Stands in for the text members of SKPaint and SKCanvas that the SkiaSharp the code was written against had
// (SKPaint.TextSize, SKPaint.Typeface, SKPaint.MeasureText, SKCanvas.DrawText(string, x, y, paint)) and that the served
// SkiaSharp 4 keeps in SKFont only: each paint gets its own SKFont, which measures and draws.
using System.Runtime.CompilerServices;

namespace SkiaSharp
{
    public static class SKPaintTextExtensions
    {
        private static readonly ConditionalWeakTable<SKPaint, SKFont> Fonts = new ConditionalWeakTable<SKPaint, SKFont>();

        private static SKFont GetFont(SKPaint paint) => Fonts.GetValue(paint, p => new SKFont());

        extension(SKPaint paint)
        {
            public float TextSize { get => GetFont(paint).Size; set => GetFont(paint).Size = value; }

            public SKTypeface Typeface { get => GetFont(paint).Typeface; set => GetFont(paint).Typeface = value; }

            public float MeasureText(string text, ref SKRect bounds) => GetFont(paint).MeasureText(text, out bounds, paint);
        }

        public static void DrawText(this SKCanvas canvas, string text, float x, float y, SKPaint paint) => canvas.DrawText(text, x, y, SKTextAlign.Left, GetFont(paint), paint);
    }
}
