// Stand-in for Android.Graphics.Pdf.PdfRenderer (Mono.Android.dll): renders the pages of a PDF file. No PDF engine
// here: opening a file finds no pages.
using System;
using Android.Runtime;

namespace Android.Graphics.Pdf
{
	public enum PdfRenderMode
	{
		ForDisplay = 1,
	}

	[Register ("android/graphics/pdf/PdfRenderer", DoNotGenerateAcw = true)]
	public sealed class PdfRenderer : Java.Lang.Object
	{
		public PdfRenderer (Android.OS.ParcelFileDescriptor input)
		{
		}

		public int PageCount {
			get { return 0; }
		}

		public Page OpenPage (int index)
		{
			throw new ArgumentOutOfRangeException (nameof (index));
		}

		public sealed class Page : Java.Lang.Object
		{
			public int Width { get; }
			public int Height { get; }

			public void Render (Bitmap destination, Rect destClip, Matrix transform, PdfRenderMode renderMode)
			{
			}

			public void Close ()
			{
			}
		}
	}
}
