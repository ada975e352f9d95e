/*
 * Sets the app badge count and starts or stops its periodic updating.
 */
namespace LORVINOR.OSDepend
{
    public interface IAppBadgeService
    {
        int BadgeCount { set; }

        void Start(double badgeUpdateInterval);

        void Stop();
    }
}
