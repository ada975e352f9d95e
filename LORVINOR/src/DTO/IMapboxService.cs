/*
 * Declares the address search contract over the Mapbox API: free-text prediction, geocoding with
 * an optional latitude and longitude, and autofill scoped by country and language.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using LORVINOR.Models;
using System.Runtime.CompilerServices;

namespace LORVINOR.DTO
{
    public interface IMapboxService
    {
        public const string MapboxBaseUrl = "https://api.mapbox.com";

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IEnumerable<IGeoPlace>> Predict(string partialAddress);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IEnumerable<MapboxPlace>> GeocodeQuery(string queryAddress, double? lat = null, double? lon = null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IEnumerable<MapboxPlace>> AutoFill(string partialAddress, string country, string language);
    }
}   
