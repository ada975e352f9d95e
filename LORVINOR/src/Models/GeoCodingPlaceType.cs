/*
 * Members are lower case, so ToString yields lowercase text such as poi.
 */
namespace LORVINOR.Models
{
    public enum GeoCodingPlaceType
    {
        country,
        region,
        postcode,
        district,
        place,
        locality,
        neighborhood,
        address,
        poi
    }
}
