/*
 * Checks small rules that need no app session: great-circle distance and the degree–radian round
 * trip, reading an unknown JSON enum name as a fallback value, mapping unrecognised geocoding
 * place types, and reading a program setting whose configuration is absent.
 */
using System.Collections.Generic;
using LORVINOR.Models;
using LORVINOR.Models.Amenities;
using LORVINOR.Utilities;
using Newtonsoft.Json;
using Xunit;

namespace LORVINOR.Tests
{
    public class CoreRulesTests
    {
        [Fact]
        public void GeocodeCalcMeasuresGreatCircleDistanceInEachUnit()
        {
            // New York to Los Angeles, with the radii GeocodeCalc holds.
            Assert.Equal(2443.86, GeocodeCalc.CalcDistance(40.7128, -74.0060, 34.0522, -118.2437), 1);
            // With no unit given the result is 2443.86; in kilometres it is 3933.28, a ratio of
            // about 1.609, which is kilometres per mile. Precision 1 compares after rounding to
            // one decimal place.
            Assert.Equal(3933.28, GeocodeCalc.CalcDistance(40.7128, -74.0060, 34.0522, -118.2437, GeoCodeCalcMeasurement.Kilometers), 1);
            // Identical points give exactly zero, so no tolerance is passed.
            Assert.Equal(0, GeocodeCalc.CalcDistance(51.5, -0.12, 51.5, -0.12));
            Assert.Equal(180.0, GeocodeCalc.ToDegrees(GeocodeCalc.ToRadian(180.0)), 9);
        }

        [Fact]
        public void SafeEnumConverterReadsAnUnknownNameAsItsDefault()
        {
            // The converter is given the number of Unknown, which it returns for any name the enum
            // lacks, while known names still parse.
            var converter = new SafeEnumConverter((int)AmenityOrderType.Unknown);

            Assert.Equal(AmenityOrderType.Classic, JsonConvert.DeserializeObject<AmenityOrderType>("\"Classic\"", converter));
            Assert.Equal(AmenityOrderType.Unknown, JsonConvert.DeserializeObject<AmenityOrderType>("\"Platinum\"", converter));
        }

        [Fact]
        public void PlaceTypesTheAppDoesNotKnowBecomePlace()
        {
            // "continent" matches no GeoCodingPlaceType member, so it becomes place; "poi" keeps
            // its own member and the list keeps its order.
            var location = JsonConvert.DeserializeObject<GeoCodingLocationResponse>("{\"place_type\":[\"continent\",\"poi\"]}");

            Assert.Equal(new List<GeoCodingPlaceType> { GeoCodingPlaceType.place, GeoCodingPlaceType.poi }, location.PlaceType);
            Assert.Null(JsonConvert.DeserializeObject<GeoCodingLocationResponse>("{\"place_type\":null}").PlaceType);
        }

        [Fact]
        public void AGuestProgramWithoutItsConfigurationHasNoGuestDetails()
        {
            // The program entry carries only its type, so no guest details can be built, yet
            // serialising it back must still carry the type.
            var details = JsonConvert.DeserializeObject<Models.DTO.GALDALIN.MobileService.BffUserDetails>("{\"programsSettings\":[{\"type\":\"BLACK_CARD_GUEST\"}]}");

            Assert.Null(details.ProgramsSettings[0].BlackCardGuestDetails);
            Assert.Contains("BLACK_CARD_GUEST", details.ProgramsSettings[0].ToJson());
        }
    }
}
