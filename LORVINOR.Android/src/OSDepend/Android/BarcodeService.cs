/*
 * Builds a branded QR code image. The content is encoded at the requested size and drawn pixel by
 * pixel in the dots and background colours. The three corner position squares are then recoloured,
 * and a logo scaled to a quarter of the width is drawn in the centre. The result is returned as
 * JPEG bytes. Render finds the module size and quiet-zone width from the first dark pixel and
 * passes them to FillRect through a private MatrixData object, and MergeImages works on Render's
 * output.
 */
using System.IO;
using Android.Graphics;
using Android.Graphics.Drawables;
using FFImageLoading;
using Google.ZXing.QRCode.Decoder;
using LORVINOR.Utilities;
using Xamarin.Forms.Platform.Android;
using ZXing;
using ZXing.Common;
using ZXing.Mobile;
using ZXing.Rendering;
using Color = Android.Graphics.Color;


namespace LORVINOR.OSDepend.Android
{
    public class BarcodeService : IBarcodeService
    {
        public byte[] GetQRCodeImageStream(Stream imageStream, BarCodeRequest barCodeRequest)
        {
            var barcodeWriter = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new ZXing.Common.EncodingOptions
                {
                    Width = barCodeRequest.Width,
                    Height = barCodeRequest.Height,
                    Margin = barCodeRequest.Margin
                }
            };
            // Level H is the QR error-correction level that tolerates the most lost modules, which
            // lets the code still decode with its centre hidden under the logo.
            barcodeWriter.Options.Hints.Add(EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.H);
            barcodeWriter.Renderer = new BitmapRenderer();
            BitMatrix bitMatrix = barcodeWriter.Encode(barCodeRequest.Content);
            var bitMap = Render(bitMatrix, barCodeRequest);

            // The stream must decode to a bitmap image, because the cast below fails for any other
            // drawable type.
            var logoDrawable = Drawable.CreateFromStream(imageStream, "logo");
            var logoBitmap = ((BitmapDrawable)logoDrawable).Bitmap;
            var mergeBitMap = MergeImages(bitMap, logoBitmap, barCodeRequest);

            var stream = new MemoryStream();
            // Quality 100 is the least lossy JPEG setting; JPEG keeps no alpha channel, so the
            // image is stored fully opaque.
            mergeBitMap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
            stream.Position = 0;
            return stream.ToArray();
        }

        public Bitmap MergeImages(Bitmap qrImg, Bitmap logoImg, BarCodeRequest barCodeRequest)
        {
            var total_width = qrImg.Width;
            var total_height = qrImg.Height;

            // Example: a 400×400 request gives a 100 px target, so a 200×100 logo scales by 0.5 to
            // 100×50 and is placed at (150, 175), which centres it.
            double logoOffsetScaleFactor = barCodeRequest.Width / 4;
            double logoImgConvertedScaleFactor = logoOffsetScaleFactor / logoImg.Width;
            double newLogoWidth = logoImg.Width * logoImgConvertedScaleFactor;
            double newLogoHeight = logoImg.Height * logoImgConvertedScaleFactor;

            double offset_x = (barCodeRequest.Width - newLogoWidth) / 2;
            double offset_y = (barCodeRequest.Height - newLogoHeight) / 2;

            // The canvas is sized from the QR bitmap while the offsets use the requested size, so
            // the logo is centred when Render's output matches the request.
            var mergedImg = Bitmap.CreateBitmap(total_width, total_height, qrImg.GetConfig());
            var scaledLogo = Bitmap.CreateScaledBitmap(logoImg, (int)newLogoWidth, (int)newLogoHeight, true);
            var canvasBitmap = new Canvas(mergedImg);

            // Drawing the QR first and the logo second puts the logo on top.
            canvasBitmap.DrawBitmap(qrImg, new Matrix(), null);
            canvasBitmap.DrawBitmap(scaledLogo, (int)offset_x, (int)offset_y, null);

            return mergedImg;
        }

        public Bitmap Render(BitMatrix matrix, BarCodeRequest barCodeRequest)
        {
            var image = Bitmap.CreateBitmap(matrix.Width, matrix.Height, Bitmap.Config.Argb8888);
            var canvas = new Canvas(image);

            Color dotsColor = barCodeRequest.DotsColor.ToAndroid();
            Color backgroundColor = barCodeRequest.BackgroundColor.ToAndroid();

            var paint = new Paint();
            MatrixData matrixData = null;
            // x is the outer loop, so the first dark pixel met lies in the leftmost dark column at
            // its topmost dark row, which is the top-left corner of the top-left position square
            // that FillMatrixData measures.
            for (var x = 0; x < matrix.Width; x++)
            {
                for (var y = 0; y < matrix.Height; y++)
                {
                    FillMatrixData(x, y, ref matrixData, matrix);

                    var shouldColor = matrix[x, y];
                    paint.Color = shouldColor ? dotsColor : backgroundColor;
                    canvas.DrawPoint(x, y, paint);
                }
            }

            // Repaints the top-left, top-right and bottom-left position squares, each starting at
            // the opposite edge minus seven modules. This needs at least one dark module;
            // otherwise matrixData is still null here.
            FillRect(matrixData.Left, matrixData.Top, matrix, canvas, matrixData, barCodeRequest);
            FillRect(matrixData.Right - matrixData.BigSquareOffSet, matrixData.Top, matrix, canvas, matrixData, barCodeRequest);
            FillRect(matrixData.Left, matrixData.Bottom - matrixData.BigSquareOffSet, matrix, canvas, matrixData, barCodeRequest);

            return image;
        }

        /// <summary>
        /// Does work only until data is set. At the first dark pixel it stores that column as the
        /// quiet-zone width, which is also used for the top margin, and measures the dark run to
        /// its right across the square's edge. Example: a run of 70 px gives Step 70 / 7 = 10.
        /// </summary>
        void FillMatrixData(int x, int y, ref MatrixData data, BitMatrix matrix)
        {
            if (data == null && matrix[x, y])
            {
                data = new MatrixData
                {
                    QuietZoneLenght = x,
                    Width = matrix.Width,
                    Height = matrix.Height
                };
                for (int i = x; i < matrix.Width; i++)
                {
                    if (!matrix[i, y])
                    {
                        data.Step = (i - x) / data.BigSquareZoneCount;
                        break;
                    }
                }
            }
        }

        void FillRect(int xCord, int yCord, BitMatrix matrix, Canvas canvas, MatrixData matrixData, BarCodeRequest barCodeRequest)
        {
            // Bounds are inclusive, so each square covers 7 × Step + 1 pixels per side; only dark
            // pixels are recoloured, which keeps the square's light ring.
            int direction_x = xCord + (matrixData.Step * matrixData.BigSquareZoneCount);
            int direction_y = yCord + (matrixData.Step * matrixData.BigSquareZoneCount);
            Paint paint = new Paint
            {
                Color = barCodeRequest.SquaresColor.ToAndroid(),
            };

            for (int x = xCord; x <= direction_x; x++)
            {
                for (int y = yCord; y <= direction_y; y++)
                {
                    if (matrix[x, y])
                        canvas.DrawPoint(x, y, paint);
                }
            }
        }

        /// <summary>
        /// Geometry of the encoded matrix shared between FillMatrixData and FillRect; Right and
        /// Bottom are the last pixel index inside the quiet zone.
        /// </summary>
        class MatrixData
        {
            /// <summary>
            /// A QR position square is seven modules wide.
            /// </summary>
            public int BigSquareZoneCount => 7;

            public int Step { get; set; }
            public int QuietZoneLenght { get; set; }

            public int Width { get; set; }
            public int Height { get; set; }

            public int Left => QuietZoneLenght;
            public int Right => Width - 1 - QuietZoneLenght;
            public int Top => QuietZoneLenght;
            public int Bottom => Height - 1 - QuietZoneLenght;

            public int BigSquareOffSet => BigSquareZoneCount * Step;
        }
    }
}
