/*
 * Computes how many fixed-width columns fit across a HorizontalListView. Item spacing, left and
 * right collection padding, and item width are converted from dp to pixels first.
 */
using System;
using Sharpnado.Presentation.Forms.RenderedViews;

namespace LORVINOR.Android
{
    public static class MeasureHelper
    {
        public const int RecyclerViewItemVerticalMarginDp = 2;

        /// <summary>
        /// Adds one column at a time until the width of span columns, span minus 1 gaps and both
        /// paddings exceeds availableWidth, then steps back one. Example: width 100, paddings 10
        /// each, gap 20, item 30. Span 2 uses 100 and fits, span 3 uses 150 and does not, so the
        /// result is 2. Throws when not even one column fits.
        /// </summary>
        public static int ComputeSpan(int availableWidth, HorizontalListView element)
        {
            var spanningItemSpacingPixel = PlatformHelper.Instance.DpToPixels(element.ItemSpacing);
            int partialMeasuredInsetLeft = PlatformHelper.Instance.DpToPixels(element.CollectionPadding.Left);
            int partialMeasuredInsetRight = PlatformHelper.Instance.DpToPixels(element.CollectionPadding.Right);
            var spanningColumnWidth = PlatformHelper.Instance.DpToPixels(element.ItemWidth);

            var span = 0;
            bool elementWouldFit;
            do
            {
                span++;

                int spanningItemSpacingTotalWidth = spanningItemSpacingPixel * (span - 1);
                int usedSpanningWidthAfterAddingAColumn = (span * spanningColumnWidth) +
                                                          spanningItemSpacingTotalWidth +
                                                          partialMeasuredInsetLeft +
                                                          partialMeasuredInsetRight;
                elementWouldFit = usedSpanningWidthAfterAddingAColumn <= availableWidth;
            }
            while (elementWouldFit);
            span = span - 1;

            if (span == 0)
            {
                throw new InvalidOperationException("The CollectionPadding, ItemSpacing and ItemWidth specified doesn't allow a single column to be displayed");
            }

            return span;
        }
    }
}
