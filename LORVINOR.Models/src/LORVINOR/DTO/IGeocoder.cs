using System.Collections.Generic;
using System.Threading.Tasks;

namespace LORVINOR.DTO
{
    /// <summary>
    /// Contract for address lookup: Predict suggests places from partial input, Geocode resolves a
    /// full address to coordinates.
    /// </summary>
    public interface IGeocoder
    {
        Task<IEnumerable<IPlace>> Predict(string partialAddress);
        Task<IEnumerable<ILocation>> Geocode(string address);
    }

    public interface IPlace
    {
        string FullAddress { get; }
    }

    public interface ILocation
    {
        double LatitudeDegrees { get; }
        double LongitudeDegrees { get; }
    }

    /// <summary>
    /// A place with both its address and its coordinates (what reverse geocoding and Predict answer).
    /// </summary>
    public interface IGeoPlace : IPlace, ILocation
    {
    }
}
