/*
 * Exposes device, app and network facts and platform actions through the Xamarin.Essentials APIs.
 * Each member forwards to one Essentials call with small adaptations: the network checks turn
 * access levels into booleans, the OS check picks the current platform's minimum version, and the
 * main-thread helper hands back the result of async work run on the UI thread.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LORVINOR.Core.Essentials
{
    public class EssentialsService:IEssentialsService
    {

        #region IEssentialsService Methods

        public string AppVersionString => AppInfo.VersionString;

        public NetworkAccess NetworkAccess => Connectivity.NetworkAccess;

        public void OpenPhoneDialer (string phoneNumber)
        {
            PhoneDialer.Open(phoneNumber);
        }

        public Task<bool> TryOpenUrl (Uri url)
        {
            return Launcher.TryOpenAsync(url);
        }

        public string BuildString => AppInfo.BuildString;

        /// <summary>
        /// Only full internet access counts; constrained or local-only access gives false.
        /// </summary>
        public bool HasNetworkAccess => Connectivity.NetworkAccess == NetworkAccess.Internet;

        /// <summary>
        /// A new object is built on every read, so repeated reads return separate instances.
        /// </summary>
        public CoreDeviceInfo DeviceInfo => new CoreDeviceInfo
        {
            Manufacturer = Xamarin.Essentials.DeviceInfo.Manufacturer,
            Model = Xamarin.Essentials.DeviceInfo.Model,
            VersionString = Xamarin.Essentials.DeviceInfo.VersionString,
            PlatformString = Xamarin.Essentials.DeviceInfo.Platform.ToString()
        };

        public bool IsMainThread => MainThread.IsMainThread;

        /// <summary>
        /// No minimum known for the platform counts as supported.
        /// </summary>
        public bool IsDeviceOSVersionSupported(LORVINOR.Models.MinSupportedOSVersions versions)
        {
            // Any platform other than iOS is checked against the Android minimum, and a null
            // versions object leaves no minimum at all.
            var minimum = Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.iOS ? versions?.IosVersion : versions?.AndroidVersion;
            return minimum == null || Xamarin.Essentials.DeviceInfo.Version >= minimum;
        }

        public void BeginInvokeOnMainThread(Action action)
        {
            // Queues the action and returns without waiting for it to run.
            MainThread.BeginInvokeOnMainThread(action);
        }

        public async Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> action)
        {
            T result = default;
            // The lambda stores the awaited value in result, which is read only after the
            // main-thread work has finished.
            await MainThread.InvokeOnMainThreadAsync(async () => result = await action());
            return result;
        }

        /// <summary>
        /// Opens the url in the system browser, outside the app.
        /// </summary>
        public Task<bool> TryOpenUrlExternal(Uri url)
        {
            return Browser.OpenAsync(url.ToString(), BrowserLaunchMode.External);
        }

        /// <summary>
        /// A network that reaches only its sign-in page reports constrained internet.
        /// </summary>
        public Task<bool> IsCaptiveNetwork()
        {
            return Task.FromResult(Connectivity.NetworkAccess == NetworkAccess.ConstrainedInternet);
        }

        #endregion

    }
}
