/*
 * Describes one replacement: the amenity strings to replace, the string they become, the
 * replacement type and the screens it applies to, all set through write-only properties.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using LORVINOR.Core;
using LORVINOR.Models.Amenities;
using LORVINOR.Utilities;

namespace LORVINOR.Models.Amenities
{
    public class AmenitiesReplaceRule
    {
        private IEnumerable<string> _amenitiesToReplace;
        private string _replaceTo;
        private AmenitiesReplacementType _rule;
        private IEnumerable<ScreenToApply> _screensToApply;

        public IEnumerable<string> AmenitiesToReplace { set => _amenitiesToReplace = value; }
        public string ReplaceTo { set => _replaceTo = value; }
        /// <summary>
        /// Rule is read through SafeEnumConverter, built with AmenitiesReplacementType.UNKNOWN as
        /// its argument.
        /// </summary>
        [JsonConverter(typeof(SafeEnumConverter), AmenitiesReplacementType.UNKNOWN)]
        public AmenitiesReplacementType Rule { set => _rule = value; }
        /// <summary>
        /// Screens are read item by item with the same converter, given ScreenToApply.Unknown.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(SafeEnumConverter), ItemConverterParameters = new object[] { ScreenToApply.Unknown })]
        public IEnumerable<ScreenToApply> ScreensToApply { set => _screensToApply = value; }
    }
}
