/*
 * Gender choices. Each one carries a lowercase display name through an EnumHelper attribute.
 */
using LORVINOR.Utilities;
using LORVINOR.Core.Extensions;

namespace LORVINOR.Forms
{
    public enum Gender
    {
        [EnumHelper(DisplayName = "male")]
        Male,
        [EnumHelper(DisplayName = "female")]
        Female,
        [EnumHelper(DisplayName = "not specified")]
        NotSpecified,
    }
}
