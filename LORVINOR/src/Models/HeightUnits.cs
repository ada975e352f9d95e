/*
 * Height units nested in MemberProfile; Feet aliases Inch (1) and NotSet aliases None (0).
 */
using LORVINOR.Core.Extensions;

namespace LORVINOR.Models
{
    public partial class MemberProfile
    {
    public enum HeightUnits
    {
        None,
        Inch,
        Centimeter,
        Inches = Inch,
        Centimeters = Centimeter,
        Feet = Inch,
        NotSet = None
    }
    }
}
