/*
 * Device and app facts and actions, with network access typed by Xamarin.Essentials. It covers
 * version and build strings, device info, main-thread checks and dispatch, opening the dialer, and
 * opening URLs, with each URL attempt reporting success as a bool.
 */
using System;
using System.Threading.Tasks;

namespace LORVINOR.Core;

public interface IEssentialsService
{
    string AppVersionString { get; }
    string BuildString { get; }
    bool HasNetworkAccess { get; }
    Xamarin.Essentials.NetworkAccess NetworkAccess { get; }
    CoreDeviceInfo DeviceInfo { get; }
    bool IsMainThread { get; }

    bool IsDeviceOSVersionSupported(LORVINOR.Models.MinSupportedOSVersions versions);

    void BeginInvokeOnMainThread(Action action);
    Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> action);

    void OpenPhoneDialer(string phoneNumber);

    Task<bool> TryOpenUrl(Uri url);

    Task<bool> TryOpenUrlExternal(Uri url);
    Task<bool> IsCaptiveNetwork();
}
