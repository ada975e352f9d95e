/*
 * Modes a chooser runs in, from join flow to day pass.
 */
namespace LORVINOR.Core;

public enum ChooserMode
{
    JoinFlow = 0,
    MemberViewClubs = 1,
    ClubSupport = 2,
    DayPass = 3
}
