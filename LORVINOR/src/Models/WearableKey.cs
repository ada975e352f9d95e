/*
 * Wearable sources; None (0) is the default and AppleHealth is the only other value.
 */
namespace LORVINOR.Models
{
    public enum WearableKey
    {
        None,
        AppleHealth
    }
}
