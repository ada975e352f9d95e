using LORVINOR.Core.Extensions;

namespace LORVINOR.Models
{
    /// <summary>
    /// None is the zero value, so an unset weight unit stays None.
    /// </summary>
    public enum WeightUnits
    {
        None,
        Pound,
        Kilogram,
    }
}
