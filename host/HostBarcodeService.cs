// Stands in for BarcodeService (LORVINOR.Android/src/OSDepend/Android/BarcodeService.cs): the QR code encoded by the
// served ZXing.Net (error correction H), drawn with SkiaSharp in the request's colours (dots, background, the three
// finder squares), a logo from imageStream centred over it at a quarter of the width, as JPEG bytes.
using System;
using System.Collections.Generic;
using System.IO;
using LORVINOR.OSDepend;
using SkiaSharp;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace LORVINOR.Host
{
    /// <summary>
    /// Renders the QR code pixel by pixel into a bitmap, recolours the finder squares, draws an
    /// optional logo on top and returns the result as JPEG bytes.
    /// </summary>
    public class HostBarcodeService : IBarcodeService
    {
        public byte[] GetQRCodeImageStream(Stream imageStream, BarCodeRequest barCodeRequest)
        {
            // Level H is the QR format's highest error correction, which helps the code stay
            // readable under the centred logo; the margin is passed to ZXing as its quiet zone.
            var hints = new Dictionary<EncodeHintType, object>
            {
                { EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.H },
                { EncodeHintType.MARGIN, barCodeRequest.Margin }
            };
            BitMatrix matrix = new QRCodeWriter().encode(barCodeRequest.Content, BarcodeFormat.QR_CODE, barCodeRequest.Width, barCodeRequest.Height, hints);

            using (var image = new SKBitmap(matrix.Width, matrix.Height))
            using (var canvas = new SKCanvas(image))
            {
                var dots = ToSKColor(barCodeRequest.DotsColor);
                var background = ToSKColor(barCodeRequest.BackgroundColor);
                for (var x = 0; x < matrix.Width; x++)
                    for (var y = 0; y < matrix.Height; y++)
                        image.SetPixel(x, y, matrix[x, y] ? dots : background);

                // The finder squares: 7 modules wide, at the top-left, top-right and bottom-left of the code.
                var quiet = matrix.getTopLeftOnBit()[0];
                var step = 0;
                // Walks right along the top row of the top-left finder square; the run of dark
                // pixels is that square's side in pixels.
                while (quiet + step < matrix.Width && matrix[quiet + step, quiet])
                    step++;
                // Rounds the run down to a multiple of 7 modules: a 29-pixel run gives 28.
                var finder = step / 7 * 7;
                var squares = ToSKColor(barCodeRequest.SquaresColor);
                // Uses the same margin on every side to place the three corner squares; only dark
                // pixels inside them are recoloured, so their light rings keep the background
                // colour.
                foreach (var (left, top) in new[] { (quiet, quiet), (matrix.Width - 1 - quiet - finder, quiet), (quiet, matrix.Height - 1 - quiet - finder) })
                    for (var x = left; x <= left + finder; x++)
                        for (var y = top; y <= top + finder; y++)
                            if (matrix[x, y])
                                image.SetPixel(x, y, squares);

                if (imageStream != null)
                {
                    using (var logo = SKBitmap.Decode(imageStream))
                    {
                        // Divides first in integers: a width of 400 gives 100, so a 200 by 100
                        // logo scales by 0.5 to 100 by 50 and sits at 150, 175.
                        var scale = barCodeRequest.Width / 4 / (double)logo.Width;
                        float width = (float)(logo.Width * scale), height = (float)(logo.Height * scale);
                        var left = (barCodeRequest.Width - width) / 2;
                        var top = (barCodeRequest.Height - height) / 2;
                        canvas.DrawBitmap(logo, new SKRect(left, top, left + width, top + height));
                    }
                }

                using (var data = SKImage.FromBitmap(image).Encode(SKEncodedImageFormat.Jpeg, 100))
                    return data.ToArray();
            }
        }

        private static SKColor ToSKColor(Xamarin.Forms.Color color)
        {
            // Colour parts run from 0 to 1; the cast truncates, so 0.5 becomes 127.
            return new SKColor((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255), (byte)(color.A * 255));
        }
    }
}
