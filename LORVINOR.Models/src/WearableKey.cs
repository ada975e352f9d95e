/*
 * Wearable source keys; aliases share values, e.g. HealthKit equals AppleHealth and PersonalFit
 * equals None.
 */
namespace LORVINOR.Models
{
    public enum WearableKey
    {
        None,
        AppleHealth,
        Fitbit,
        POSEIDON = AppleHealth,
        FITBIT = Fitbit,
        HealthKit = AppleHealth,
        FitBit = Fitbit,
        PersonalFit = None
    }
}
