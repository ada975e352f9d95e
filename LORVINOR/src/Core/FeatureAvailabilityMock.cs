/*
 * A subclass that forces ShowDebugPage and IsDebug to false and inherits every other feature
 * answer.
 */
namespace LORVINOR.Core; 

public class FeatureAvailabilityMock : FeatureAvailability
{

	public FeatureAvailabilityMock() {
	}

	public override IsFeatureAvailableResponse ShowDebugPage => new(false);

	public override IsFeatureAvailableResponse IsDebug => new(false);
}
