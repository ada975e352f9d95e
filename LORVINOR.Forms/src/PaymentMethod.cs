/*
 * Internal payment methods. Each one maps to a string Value through an EnumHelper attribute.
 */
using LORVINOR.Utilities;
using LORVINOR.Core.Extensions;

namespace LORVINOR.Forms
{
    internal enum PaymentMethod
    {
        [EnumHelper(Value = "CREDIT")]
        CreditCard,
        [EnumHelper(Value = "EFT")]
        Bank,
    }
}
