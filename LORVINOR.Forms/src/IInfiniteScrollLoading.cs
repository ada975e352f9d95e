/*
 * Exposes whether more items are loading and raises LoadingMore events.
 */
using System;

namespace LORVINOR.Forms
{
    public interface IInfiniteScrollLoading
    {
        bool IsLoadingMore { get; }
        event EventHandler<LoadingMoreEventArgs> LoadingMore;
    }
}
