/*
 * Countries offered for payment info. Each one has an EnumHelper display name.
 */
using LORVINOR.Utilities;
using LORVINOR.Core.Extensions;

namespace LORVINOR.Forms
{
    public enum PaymentInfoCountry
    {
        [EnumHelper(DisplayName = "USA")]
        USA,
        [EnumHelper(DisplayName = "Canada")]
        Canada
    }
}
