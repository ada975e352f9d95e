/*
 * Declares operations that return localized amenity lists for a membership, either from a club id
 * (asynchronously) or from given amenities, for all of a club's amenities, or from raw names.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Forms
{
    public interface IAmenitiesService
    {
        Task<List<string>> GetAmenitiesForMembershipLocalizedAsync(string galdalinClubId, DigitalExperience? digitalExperience);

        List<string> GetAmenitiesForMembershipLocalized(Amenities clubAmenities, DigitalExperience? digitalExperience);

        List<string> GetAllClubAmenitiesLocalized(Amenities clubAmenities);

        List<string> ConvertToLocalizedList(IEnumerable<string> amenities);
    }
}
