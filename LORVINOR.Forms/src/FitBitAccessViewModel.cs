/*
 * Requests wearable permissions and reports the outcome on a shared TaskCompletionSource: true
 * once permissions are requested and the page popped, false on back.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;

namespace LORVINOR.Forms
{
    public class FitBitAccessViewModel : ViewModelBase
    {
        private readonly IWearableSource wearable;
        /// <summary>
        /// Completed by whichever command runs first; TrySetResult makes a later completion a no-op
        /// instead of throwing.
        /// </summary>
        private readonly TaskCompletionSource<bool> closeTask;

        public FitBitAccessViewModel(ContentPageBase page, IWearableSource wearableSource, TaskCompletionSource<bool> taskCompletion)
            : base(page, null)
        {
            wearable = wearableSource;
            closeTask = taskCompletion;
        }

        public ICommand ShowPermissionsCommand => LazyCommandInitializer(() => new ExtendedCommand(
              RequestPermissions, this, true, true, true, null, nameof(ShowPermissionsCommand)), nameof(ShowPermissionsCommand));

        public ICommand BackButtonCommand => LazyCommandInitializer(() => new ExtendedCommand(
              () => { closeTask.TrySetResult(false); }, this, true, true, true, null, nameof(BackButtonCommand)), nameof(BackButtonCommand));

        private async Task RequestPermissions()
        {
            await wearable.RequestPermissions();
            // Popping before completing means any awaiting caller resumes after the page is gone.
            await PopPageAsync(true);
            closeTask.TrySetResult(true);
        }
    }
}
