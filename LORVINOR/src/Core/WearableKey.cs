/*
 * Declares an enum of wearable keys whose only member is AppleHealth.
 */
namespace LORVINOR.Core
{
	public enum WearableKey
	{
		AppleHealth
	}
}
