// Stands in for ZXing.Net.Mobile.Forms' ZXingBarcodeImageView: an Image whose BarcodeValue, BarcodeFormat
// and BarcodeOptions are encoded with the served ZXing.Net into a PNG (made with SkiaSharp) that becomes
// its Source. A null value leaves the Source as it is.
using System.IO;
using System.Runtime.InteropServices;
using SkiaSharp;
using Xamarin.Forms;
using ZXing.Common;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingBarcodeImageView : Image
    {
        public static readonly BindableProperty BarcodeValueProperty = BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView),
            propertyChanged: (b, o, n) => ((ZXingBarcodeImageView)b).Regenerate());
        public static readonly BindableProperty BarcodeFormatProperty = BindableProperty.Create(nameof(BarcodeFormat), typeof(BarcodeFormat), typeof(ZXingBarcodeImageView), BarcodeFormat.QR_CODE,
            propertyChanged: (b, o, n) => ((ZXingBarcodeImageView)b).Regenerate());
        public static readonly BindableProperty BarcodeOptionsProperty = BindableProperty.Create(nameof(BarcodeOptions), typeof(EncodingOptions), typeof(ZXingBarcodeImageView),
            propertyChanged: (b, o, n) => ((ZXingBarcodeImageView)b).Regenerate());

        public string BarcodeValue
        {
            get => (string)GetValue(BarcodeValueProperty);
            set => SetValue(BarcodeValueProperty, value);
        }

        public BarcodeFormat BarcodeFormat
        {
            get => (BarcodeFormat)GetValue(BarcodeFormatProperty);
            set => SetValue(BarcodeFormatProperty, value);
        }

        public EncodingOptions BarcodeOptions
        {
            get => (EncodingOptions)GetValue(BarcodeOptionsProperty);
            set => SetValue(BarcodeOptionsProperty, value);
        }

        void Regenerate()
        {
            if (BarcodeValue == null)
                return;

            var writer = new BarcodeWriterPixelData { Format = BarcodeFormat };
            if (BarcodeOptions != null)
                writer.Options = BarcodeOptions;
            var pixelData = writer.Write(BarcodeValue);

            byte[] png;
            using (var bitmap = new SKBitmap(new SKImageInfo(pixelData.Width, pixelData.Height, SKColorType.Bgra8888, SKAlphaType.Premul)))
            {
                Marshal.Copy(pixelData.Pixels, 0, bitmap.GetPixels(), pixelData.Pixels.Length);
                using (var data = bitmap.Encode(SKEncodedImageFormat.Png, 100))
                {
                    png = data.ToArray();
                }
            }
            Source = ImageSource.FromStream(() => new MemoryStream(png));
        }
    }
}
