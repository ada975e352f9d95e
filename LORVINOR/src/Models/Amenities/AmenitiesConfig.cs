/*
 * Groups the replacement rules and the ordering rules for amenities into one object, filled
 * through write-only array properties.
 */
using LORVINOR.Models.Amenities;

namespace LORVINOR.Models.Amenities
{
    public class AmenitiesConfig
    {
        private AmenitiesReplaceRule[] _replaceRules;
        private AmenitiesOrderRule[] _orderRules;

        public AmenitiesReplaceRule[] ReplaceRules { set => _replaceRules = value; }
        public AmenitiesOrderRule[] OrderRules { set => _orderRules = value; }
    }
}
