using System.IO;
using LORVINOR.OSDepend;
using Xamarin.Forms;

namespace LORVINOR.Forms.ExtensionMethods
{
    public static class QrGeneratoHelper
    {
        /// <summary>
        /// Draws the key tag content as a QR code through the platform's barcode service, dark
        /// modules on white. The suffix texts that extended member IDs add are not in this tree,
        /// so the code holds the content as given.
        /// </summary>
        public static ImageSource GenerateQrCode(IBarcodeService barcodeService, string content, int width, int height, QRCodeSuffix suffix)
        {
            if (barcodeService == null || string.IsNullOrEmpty(content))
                return null;
            var request = new BarCodeRequest
            {
                Content = content,
                Width = width,
                Height = height,
                Margin = 0,
                BackgroundColor = Color.White,
                SquaresColor = Color.Black,
                DotsColor = Color.Black
            };
            var bytes = barcodeService.GetQRCodeImageStream(null, request);
            return bytes == null ? null : ImageSource.FromStream(() => new MemoryStream(bytes));
        }
    }
}
