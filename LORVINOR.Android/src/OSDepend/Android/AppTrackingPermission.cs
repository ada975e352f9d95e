/*
 * Satisfies the tracking-permission interface: the check does nothing and no popup is ever needed.
 */
namespace LORVINOR.OSDepend.Android
{
	public class AppTrackingPermission : IAppTrackingPermission
	{
		public void CheckAppTrackingPermission()
		{
		}

		public bool NeedShowAppTrackingPopup() => false;
	}
}
