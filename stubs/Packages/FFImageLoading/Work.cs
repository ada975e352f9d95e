// Stands in for FFImageLoading's core types that CachedImage's members use: the image information a
// successful load reports, the loading priority and the cache type.
namespace FFImageLoading.Work
{
    public class ImageInformation
    {
        public int OriginalWidth { get; set; }
        public int OriginalHeight { get; set; }
    }

    public enum LoadingPriority
    {
        Normal = 0,
        Highest = 10
    }
}

namespace FFImageLoading.Cache
{
    public enum CacheType
    {
        All,
        None
    }
}
