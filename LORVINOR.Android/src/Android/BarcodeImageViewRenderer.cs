/*
 * Renders a BarcodeView as an Android ImageView showing a bitmap drawn by the ZXing BarcodeWriter.
 * OnElementChanged stores the element in formsView and creates the ImageView once. Both that
 * method and every element property change call Regenerate. Regenerate copies the options and
 * format into a new writer and posts the drawing to the main thread, and does nothing while
 * BarcodeValue is null.
 */
using System;
using System.ComponentModel;

using Android.Graphics;
using Android.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using LORVINOR.Forms;

using ZXing;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;

namespace LORVINOR.Android
{
	public class BarcodeImageViewRenderer : ViewRenderer<BarcodeView, ImageView>
	{
		public static void Init()
		{
		}

		private BarcodeView formsView;

		private ImageView imageView;

		public BarcodeImageViewRenderer(global::Android.Content.Context context)
			: base(context)
		{
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any property change redraws the bitmap, not only changes to barcode properties.
			Regenerate();
			base.OnElementPropertyChanged(sender, e);
		}

		protected override void OnElementChanged(ElementChangedEventArgs<BarcodeView> e)
		{
			formsView = Element;

			// The native ImageView is created and set only on the first element change, and later
			// element swaps reuse it.
			if (imageView == null)
			{
				imageView = new ImageView(Context);
				SetNativeControl(imageView);
			}

			Regenerate();
			base.OnElementChanged(e);
		}

		void Regenerate()
		{
			if (formsView != null && formsView.BarcodeValue != null)
			{
				var writer = new BarcodeWriter();

				if (formsView != null && formsView.BarcodeOptions != null)
					writer.Options = formsView.BarcodeOptions;

				if (formsView != null)
				{
					var ignore = formsView.BarcodeFormat;
					writer.Format = formsView.BarcodeFormat;
				}

				var x = formsView != null ? formsView.BarcodeValue : string.Empty;

				if (formsView != null && formsView.BarcodeValue != null)
				{
					// Drawing runs later on the main thread, so the null check is repeated there.
					// The value written is x, captured when Regenerate ran. Any exception from
					// writing or setting the bitmap is swallowed, and the previous image stays
					// shown.
					Device.BeginInvokeOnMainThread(() =>
												   {
													   try
													   {
														   if (formsView != null && formsView.BarcodeValue != null)
														   {
															   var bitmap = writer.Write(x);
															   imageView.SetImageBitmap(bitmap);
															   // FitXy stretches the bitmap to fill the view
															   // without keeping its aspect ratio.
															   imageView.SetScaleType(ImageView.ScaleType.FitXy);
														   }
													   }
													   catch (Exception)
													   { }
												   });
				}
			}
		}
	}
}
