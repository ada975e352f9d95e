/*
 * Opens a PDF file with Android's PdfRenderer and renders single pages on demand into bitmaps
 * scaled to a given width. RenderPdfPagesIntoImages must run first to open the renderer and record
 * the page count. ScreenWidth must be set before indexing, since it fixes each bitmap's width.
 */
namespace LORVINOR.Android.Renderers.PdfViewer
{
    using global::Android.Graphics;
    using global::Android.Graphics.Pdf;
    using global::Android.OS;
    using Java.IO;
    using System;
    using System.Collections.Generic;

    public class PdfFile
    {
        PdfRenderer _renderer;
        PdfRenderer.Page _page;
        Bitmap _bitmap;
        List<Bitmap> _pages;
        public int ScreenWidth;
        int _numPages;

        public void RenderPdfPagesIntoImages(File file)
        {
            _pages = new List<Bitmap>();
            try
            {
                _renderer = new PdfRenderer(ParcelFileDescriptor.Open(file, ParcelFileMode.ReadOnly));
                // If opening fails, the exception is swallowed, leaving NumPages at 0 and the
                // renderer null.
                _numPages = _renderer.PageCount;
            }
            catch (Exception)
            {
            }
        }

        public int NumPages
        {
            get
            {
                return _numPages;
            }
        }

        public Bitmap this[int i]
        {
            get
            {
                _page = _renderer.OpenPage(i);
                float currentPdfPageRatio = (float)_page.Height / (float)_page.Width;
                // Height keeps the page's aspect: a 612x792 page at ScreenWidth 1000 gives ratio
                // 1.294 and a bitmap 1294 pixels tall.
                float newHeight = ScreenWidth * currentPdfPageRatio;
                _bitmap = Bitmap.CreateBitmap(ScreenWidth, (int)newHeight, Bitmap.Config.Argb8888);
                _page.Render(_bitmap, null, null, PdfRenderMode.ForDisplay);                
                // The page is closed before returning because PdfRenderer allows only one open
                // page at a time.
                _page.Close();
                _page.Dispose();
                return _bitmap;
            }
        }
    }
}
