// Stand-in for the Android part of ZXing.Net.Mobile and for the Java ZXing binding's ErrorCorrectionLevel. Encoding is
// done by the served ZXing.Net; BitmapRenderer draws its matrix into a bitmap point by point. No camera here: the
// scanner's init and the permission answer do nothing.
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.Net.Mobile.Forms.Android
{
	public static class Platform
	{
		public static void Init ()
		{
		}
	}
}

namespace ZXing.Net.Mobile.Android
{
	public static class PermissionsHandler
	{
		public static void OnRequestPermissionsResult (int requestCode, string [] permissions, Permission [] grantResults)
		{
		}
	}
}

namespace ZXing.Mobile
{
	public class MobileBarcodeScanner
	{
		public static Application Application { get; private set; }

		public static void Initialize (Application app)
		{
			Application = app;
		}
	}

	public class BarcodeWriter : BarcodeWriter<Bitmap>
	{
	}

	/// <summary>Draws the matrix: dark modules black, light ones white.</summary>
	public class BitmapRenderer : IBarcodeRenderer<Bitmap>
	{
		public Bitmap Render (BitMatrix matrix, BarcodeFormat format, string content)
		{
			return Render (matrix, format, content, null);
		}

		public Bitmap Render (BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
		{
			var image = Bitmap.CreateBitmap (matrix.Width, matrix.Height, Bitmap.Config.Argb8888);
			var canvas = new Canvas (image);
			var dark = new Paint { Color = new Color (0, 0, 0) };
			var light = new Paint { Color = new Color (255, 255, 255) };
			for (var x = 0; x < matrix.Width; x++)
				for (var y = 0; y < matrix.Height; y++)
					canvas.DrawPoint (x, y, matrix [x, y] ? dark : light);
			return image;
		}
	}
}

namespace Google.ZXing.QRCode.Decoder
{
	/// <summary>Its name ("L", "M", "Q", "H") is what ZXing.Net reads from an ERROR_CORRECTION hint.</summary>
	public sealed class ErrorCorrectionLevel : Java.Lang.Object
	{
		public static readonly ErrorCorrectionLevel H = new ErrorCorrectionLevel ("H");

		readonly string name;

		ErrorCorrectionLevel (string name)
		{
			this.name = name;
		}

		public override string ToString ()
		{
			return name;
		}
	}
}
