// Stands in for SkiaSharp.Extended.Svg's SKSvg: reads an SVG (through the served Svg.Skia) and gives it
// as a picture of the canvas size it was made with, the drawing scaled to fit and centred.
using System;
using System.IO;

namespace SkiaSharp.Extended.Svg
{
    public class SKSvg
    {
        readonly SKSize canvasSize;

        public SKSvg(SKSize canvasSize)
        {
            this.canvasSize = canvasSize;
        }

        public SKPicture Picture { get; private set; }

        public SKPicture Load(Stream stream)
        {
            using (var svg = new global::Svg.Skia.SKSvg())
            {
                var source = svg.Load(stream);
                var bounds = source.CullRect;
                var scale = Math.Min(canvasSize.Width / bounds.Width, canvasSize.Height / bounds.Height);

                using (var recorder = new SKPictureRecorder())
                {
                    var canvas = recorder.BeginRecording(SKRect.Create(canvasSize));
                    canvas.Translate((canvasSize.Width - bounds.Width * scale) / 2, (canvasSize.Height - bounds.Height * scale) / 2);
                    canvas.Scale(scale);
                    canvas.Translate(-bounds.Left, -bounds.Top);
                    canvas.DrawPicture(source);
                    Picture = recorder.EndRecording();
                }
            }
            return Picture;
        }
    }
}
