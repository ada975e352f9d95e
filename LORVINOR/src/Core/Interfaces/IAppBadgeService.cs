/*
 * Badge contract in which BadgeCount can only be set, Start takes an update interval, and Stop
 * ends the updates.
 */
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Interfaces
{
    public interface IAppBadgeService
    {
        int BadgeCount { [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Start(double badgeUpdateInterval);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Stop();
    }
}
