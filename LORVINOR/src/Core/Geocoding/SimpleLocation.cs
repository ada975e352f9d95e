/*
 * Holds a latitude and longitude pair as an ILocation. Both degree properties are write-only and
 * store into private fields, and the parameterless constructor leaves both at 0.
 */
using LORVINOR.DTO;
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Geocoding;

public class SimpleLocation : ILocation
{
    private double latitude;
    private double longitude;


    [MethodImpl(MethodImplOptions.NoInlining)]
    public SimpleLocation()
    {      
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SimpleLocation(double latitude, double longitude)
    {
        LatitudeDegrees = latitude;
        LongitudeDegrees = longitude;
    }

    public double LatitudeDegrees
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => latitude = value;
    }

    public double LongitudeDegrees
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => longitude = value;
    }
}
