/*
 * A fake geocoder that ignores its input and returns fixed results: three locations for any
 * address and two places for any location. Both lists are built inside Task.Run, so results arrive
 * from a thread-pool task. Prediction is not supported.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LORVINOR.DTO;

namespace LORVINOR.OSDepend
{
    public class MockGeocoder : IGeocoder
    {
        public async Task<IEnumerable<ILocation>> Geocode(string address)
        {
            return await Task.Run(() =>
            {
                // The same three coordinates come back whatever address is passed, including null
                // or empty.
                return new List<ILocation> {
                    new SimpleLocation
                    {
                        LatitudeDegrees = 40.7891,
                        LongitudeDegrees = -73.135,
                    },
                    new SimpleLocation
                    {
                        LatitudeDegrees = 40.7128,
                        LongitudeDegrees = -74.006,
                    },
                    new SimpleLocation
                    {
                        LatitudeDegrees = 42.9376,
                        LongitudeDegrees = -70.8389,
                    },
                };
            });
        }

        public async Task<IEnumerable<IGeoPlace>> ReverseGeocode(ILocation location)
        {
            return await Task.Run(() =>
            {
                // The location argument is never read. The second place repeats the third geocode
                // coordinates.
                return new List<IGeoPlace> {
                    new MockGeoPlace
                    {
                        FullAddress = "100 Sample Ave, Springfield, NY",
                        LatitudeDegrees = 40.9009,
                        LongitudeDegrees = -73.3432,
                    },

                    new MockGeoPlace
                    {
                        FullAddress = "200 Example Rd, Riverton, NH",
                        LatitudeDegrees = 42.9376,
                        LongitudeDegrees = -70.8389,
                    },
                };
            });
        }

        /// <summary>
        /// This throws at call time rather than returning a faulted task, so callers see the
        /// exception before any await.
        /// </summary>
        public Task<IEnumerable<IPlace>> Predict(string partialAddress)
        {
            throw new System.NotSupportedException();
        }
    }
}
