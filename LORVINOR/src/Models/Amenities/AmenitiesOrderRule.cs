/*
 * Ties a set of screens to an array of amenity orders, so one rule states which ordering goes with
 * which screens.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using LORVINOR.Core;
using LORVINOR.Models.Amenities;
using LORVINOR.Utilities;

namespace LORVINOR.Models.Amenities
{
    public class AmenitiesOrderRule
    {
        private IEnumerable<ScreenToApply> _ScreensToApply;
        private AmenitiesOrder[] _order;
        /// <summary>
        /// Each item in the list is read with SafeEnumConverter, which is built with
        /// ScreenToApply.Unknown as its argument.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(SafeEnumConverter), ItemConverterParameters = new object[] { ScreenToApply.Unknown })]
        public IEnumerable<ScreenToApply> ScreensToApply { set => _ScreensToApply = value; }
        public AmenitiesOrder[] Order { set => _order = value; }
    }
}
