/*
 * Badge service that does no work: the count is only stored, and starting or stopping does
 * nothing.
 */
namespace LORVINOR.OSDepend.Mocks
{
    public class AppBadgeServiceMock : IAppBadgeService
    {
        public int BadgeCount { get; set; }

        public void Start(double badgeUpdateInterval)
        {
        }

        public void Stop()
        {
        }
    }
}
