/*
 * Order kinds; None (0) and Unknown (4) are separate values.
 */
namespace LORVINOR.Models.Amenities
{
    public enum AmenityOrderType
    {
        None,
        Blackcard,
        Classic,
        Compare,
        Unknown
    }
}
