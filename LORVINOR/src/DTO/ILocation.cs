/*
 * Exposes a read-only geographic point as latitude and longitude, both in degrees as double
 * values.
 */
using System.Runtime.CompilerServices;

namespace LORVINOR.DTO
{
    public interface ILocation
    {
        double LatitudeDegrees
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        double LongitudeDegrees
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
