/*
 * Pairs an amenity ordering type with a sequence of amenity strings, both stored through
 * write-only properties.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using LORVINOR.Models.Amenities;
using LORVINOR.Utilities;

namespace LORVINOR.Models.Amenities
{
    public class AmenitiesOrder
    {
        private AmenityOrderType _orderType;
        private IEnumerable<string> _amenities;
        /// <summary>
        /// Newtonsoft.Json builds SafeEnumConverter with AmenityOrderType.Unknown as its
        /// constructor argument when reading OrderType.
        /// </summary>
        [JsonConverter(typeof(SafeEnumConverter), AmenityOrderType.Unknown)]
        public AmenityOrderType OrderType { set => _orderType = value; }
        public IEnumerable<string> Amenities { set => _amenities = value; }
    }
}
