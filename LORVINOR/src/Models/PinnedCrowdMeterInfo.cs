/*
 * Describes a pinned club by name, identifier, optional status and occupancy.
 */
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Models;

public partial class PinnedCrowdMeterInfo
{
    public string Name { set; get; }
    public PinnedClubOccupancy Occupancy { set; get; }
    public string GaldalinClubId { set; get; }
    public ClubStatus? ClubStatus { get; set; }
}

public partial class PinnedClubOccupancy
{
    /// <summary>
    /// Current, Max and Percentage are each nullable, so any of them can be absent independently of
    /// the others.
    /// </summary>
    public int? Current { set; get; }
    public int? Max { set; get; }
    public int? Percentage { get; set; }
}
