using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// View model for the pop-up custom alert dialog on Apple HealthKit hnndling
    /// </summary>
    public class AppleHealthAccessViewModel : ViewModelBase
    {
        private readonly IWearableSource wearable;
        private readonly TaskCompletionSource<bool> closeTask;

        /// <summary>
        /// Default constructor
        /// </summary>
        public AppleHealthAccessViewModel(ContentPageBase page, IWearableSource wearableSource, TaskCompletionSource<bool> taskCompletion) : base(page)
        {
            wearable = wearableSource;
            closeTask = taskCompletion;
        }

        /// <summary>
        /// Command that tries to open iOS permissions alert
        /// </summary>
        public ICommand ShowPermissionsCommand => LazyCommandInitializer(() =>
        {
            return new ExtendedCommand(RequestPermissions, this, $"{nameof(AppleHealthAccessViewModel)}.ShowPermissions", true);
        });

        private async Task RequestPermissions()
        {
            // The pop-up is closed first and only then are permissions requested, so the request
            // starts with the dialog already off screen.
            await PopPageAsync(true);
            await wearable.RequestPermissions();
            closeTask.TrySetResult(true);
        }

        /// <summary>
        /// Command for handling back button pressed
        /// </summary>
        public ICommand BackButtonCommand => LazyCommandInitializer(() =>
        {
            // TrySetResult reports dismissal as false and does nothing if the task is already
            // completed, so repeated back presses do not throw.
            return new ExtendedCommand(() => closeTask.TrySetResult(false), this, $"{nameof(AppleHealthAccessViewModel)}.BackCommand", true);
        });
    }
}
