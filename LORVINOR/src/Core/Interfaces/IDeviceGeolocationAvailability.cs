/*
 * Geolocation contract per GeolocationProvider: it checks whether location is enabled and tries to
 * turn it on, each returning a bool asynchronously.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace LORVINOR.Core.Interfaces
{
    public interface IDeviceGeolocationAvailability
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> TurnOnGeolocation(GeolocationProvider geolocationProvider);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> IsGeolocationEnabled(GeolocationProvider geolocationProvider);
    }
}
