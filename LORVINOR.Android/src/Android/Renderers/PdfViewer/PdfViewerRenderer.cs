/*
 * Hosts the PDF viewer element in a RecyclerView and defers setup until the view has been laid
 * out, so its width is known. On the first global layout it stops listening, opens the element's
 * file through PdfFile, and sets the render width to the control width minus the control's padding
 * and the list item layout's padding. It then attaches a vertical list adapter. PdfBitmapAdapter
 * is a separate adapter that shows a prepared list of bitmaps, one per item, and raises ItemClick
 * with the tapped position.
 */
namespace LORVINOR.Android.Renderers.PdfViewer
{
    using AndroidX.RecyclerView.Widget;
    using Java.IO;
    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.Graphics.Drawables;
    using global::Android.Views;
    using global::Android.Widget;
    using LORVINOR.Forms.CustomControls;
    using Xamarin.Forms.Platform.Android;
    using AView = global::Android.Views.View;

    internal class PdfViewerRenderer : ViewRenderer<PdfViewer, RecyclerView>, ViewTreeObserver.IOnGlobalLayoutListener
    {
        /// <summary>
        /// Pixel padding applied to all four sides and subtracted again when computing the render
        /// width.
        /// </summary>
        private const int ContentPadding = 5;

        public PdfViewerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<PdfViewer> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                var view = new RecyclerView(Context);
                view.Background = new ColorDrawable(Color.LightGray);
                view.SetPadding(ContentPadding, ContentPadding, ContentPadding, ContentPadding);

                // The control has no width yet; the listener waits for layout so the width can be
                // read.
                view.ViewTreeObserver.AddOnGlobalLayoutListener(this);

                SetNativeControl(view);
            }
        }

        public void OnGlobalLayout()
        {
            // Removing the listener first makes setup run once; otherwise each later layout would
            // reopen the file and replace the adapter.
            Control.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);

            var element = Element as PdfViewer;
            var file = new File(element.FilePath);

            var pdfFile = new PdfFile();
            pdfFile.RenderPdfPagesIntoImages(file);

            var layoutManager = new LinearLayoutManager(this.Context);
            this.Control.SetLayoutManager(layoutManager);

            // This item view is inflated only to read its inner padding; it is never added to the
            // list.
            var innerLayoutView = LayoutInflater.From(this.Context).Inflate(Resource.Layout.PdfListItem, this.Control, false);
            PdfFileAdapter btmAdapter = new PdfFileAdapter(pdfFile);
            var imageView = innerLayoutView.FindViewById<LinearLayout>(Resource.Id.pdfLayout);
            // Example: a control 1080 wide with 5+5 padding and item padding 16+16 gives a render
            // width of 1038.
            pdfFile.ScreenWidth = this.Control.Width - this.Control.PaddingLeft - this.Control.PaddingRight - imageView.PaddingLeft - imageView.PaddingRight;
            this.Control.SetAdapter(btmAdapter);
        }
    }


    public class PdfBitmapAdapter : RecyclerView.Adapter
    {
        public event System.EventHandler<int> ItemClick;

        public System.Collections.Generic.List<global::Android.Graphics.Bitmap> Pages { get; set; }

        public PdfBitmapAdapter(System.Collections.Generic.List<global::Android.Graphics.Bitmap> pages)
        {
            Pages = pages;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.PdfListItem, parent, false);
            // The holder receives OnClick so a tapped position is forwarded to ItemClick.
            return new CardViewHolder(itemView, OnClick);
        }

        // Replace the contents of a view (invoked by the layout manager):
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as CardViewHolder;
            viewHolder.Image.SetImageBitmap(Pages[position]);
        }

        public override int ItemCount => Pages.Count;

        void OnClick(int position)
        {
            ItemClick?.Invoke(this, position);
        }
    }
}
