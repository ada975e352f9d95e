namespace LORVINOR.Android.Renderers.PdfViewer
{
    using System;
    using AndroidX.RecyclerView.Widget;
    using global::Android.Views;
    using global::Android.Widget;

    /// <summary>
    /// List adapter over the pages of a PdfFile; each page is rendered when its row is bound.
    /// </summary>
    public class PdfFileAdapter : RecyclerView.Adapter
    {
        public event EventHandler<int> ItemClick;

        private readonly PdfFile pdfFile;

        public PdfFileAdapter(PdfFile pdfFile)
        {
            this.pdfFile = pdfFile;
        }

        public override int ItemCount => pdfFile.NumPages;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.PdfListItem, parent, false);
            return new CardViewHolder(itemView, OnClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as CardViewHolder;
            viewHolder.Image.SetImageBitmap(pdfFile[position]);
        }

        void OnClick(int position)
        {
            ItemClick?.Invoke(this, position);
        }
    }

    /// <summary>
    /// Row of the PDF list: the page image is the first child of pdfLayout. A tap reports the row's
    /// position to the listener.
    /// </summary>
    public class CardViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Image { get; }

        public CardViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            Image = itemView.FindViewById<LinearLayout>(Resource.Id.pdfLayout)?.GetChildAt(0) as ImageView;
            itemView.Click += (sender, e) => listener(AdapterPosition);
        }
    }
}
