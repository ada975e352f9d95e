/*
 * Read-only club entry for a map, with an id, name, latitude, longitude and selection state.
 */
namespace LORVINOR.Core.DTO.MapBox
{
    public interface IClubItem
    {
        string Id { get; }

        string Name { get; }

        double Latitude { get; }

        double Longitude { get; }

        bool IsSelected { get; }
    }
}
