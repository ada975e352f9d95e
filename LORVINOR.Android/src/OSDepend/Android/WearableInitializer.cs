/*
 * Initializes the wearables service with the Fitbit source on the main thread when the Fitbit
 * feature is available; otherwise it returns a completed task without touching the service.
 */
using LORVINOR.Core;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LORVINOR.OSDepend.Android
{
    public class WearableInitializer : IWearableInitializer
    {
        public Task Initialize(IWearablesService wearablesService)
        {
            if (!Dependencies.FeatureAvailability.FitbitAvailable.IsAvailable)
                return Task.CompletedTask;
                                            
            return MainThread.InvokeOnMainThreadAsync(() =>
            {
                wearablesService.Initialize(Dependencies.FitbitSource);
            });
        }
    }
}
