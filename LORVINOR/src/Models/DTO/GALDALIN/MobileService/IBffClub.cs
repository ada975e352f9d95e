/*
 * Read-only contract for a club exposing content, name, three separate club identifiers, franchise
 * group and location through getters only.
 */
using System;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    public interface IBffClub
    {
        ContentWithFinePrint Content { get; }
        String Name { get; }
        String GaldalinClubId { get; }
        String PfClubId { get; }
        String PosClubId { get; }
        String FranchiseGroup { get; }
        Location Location { get; }

    }
}
