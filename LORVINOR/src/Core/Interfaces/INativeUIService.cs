using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LORVINOR.OSDepend
{
    /// <summary>
    /// Platform UI: the overlay drawn above every page, the photo library picker and layout passes.
    /// </summary>
    public interface INativeUIService
    {
        bool AreAnimationsEnabled { get; }

        void ShowGlobalOverlay(ContentPage overlayPage);

        void HideGlobalOverlay();

        /// <summary>
        /// The picked photo, scaled down to maxMB megabytes unless maxMB is negative.
        /// </summary>
        Task<MemoryStream> ShowPhotoLibraryUI(double maxMB = -1);

        void UpdateLayout(VisualElement element);
    }
}
