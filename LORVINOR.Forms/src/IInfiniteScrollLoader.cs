/*
 * Loads more items for infinite scrolling by page and page size. One overload takes a flag to add
 * items after loading, and the other takes a secondary collection.
 */
using System.Collections;
using System.Threading.Tasks;

namespace LORVINOR.Forms
{
    public interface IInfiniteScrollLoader
    {
        bool CanLoadMore { get; }
        Task LoadMoreAsync(int page, int pageSize, bool addItemsAfterLoading = false);
        Task LoadMoreAsync(int page, int pageSize, IEnumerable secondaryCollection);
    }
}
