/*
 * Upper-case match kinds; UNKNOWN is 0 and is therefore the default.
 */
namespace LORVINOR.Models.Amenities
{
    public enum AmenitiesReplacementType
    {
        UNKNOWN,
        CONTAINS_ALL,
        CONTAINS_ANY
    }
}
