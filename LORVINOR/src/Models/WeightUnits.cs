/*
 * Weight units nested in MemberProfile; Pounds, Kilograms and NotSet alias Pound, Kilogram and
 * None.
 */
using LORVINOR.Core.Extensions;

namespace LORVINOR.Models
{
    public partial class MemberProfile
    {
    public enum WeightUnits
    {
        None,
        Pound,
        Kilogram,
        Pounds = Pound,
        Kilograms = Kilogram,
        NotSet = None,
    }
    }
}
