/*
 * Guesses a card brand from its leading digits and length using four patterns checked in turn; a
 * later match would overwrite an earlier one, and no match gives Unknown.
 */
using System.Text.RegularExpressions;

namespace LORVINOR.Core
{
    public static class CreditCardService
    {
        public static CreditCardType GetCardType(string cardNumber)
        {
            CreditCardType result = CreditCardType.Unknown;
            // Patterns are anchored only at the start, so trailing characters are ignored: "4"
            // followed by 12 or 15 digits matches, and so does a longer string with that prefix. A
            // null number throws.
            if (new Regex("^4[0-9]{12}(?:[0-9]{3})?").IsMatch(cardNumber))
            {
                result = CreditCardType.Visa;
            }
            if (new Regex("^5[1-5][0-9]{14}").IsMatch(cardNumber))
            {
                result = CreditCardType.MasterCard;
            }
            if (new Regex("^3[47][0-9]{13}").IsMatch(cardNumber))
            {
                result = CreditCardType.AmericanExpress;
            }
            if (new Regex("^6(?:011|5[0-9]{2})[0-9]{12}").IsMatch(cardNumber))
            {
                result = CreditCardType.Discover;
            }

            return result;
        }
    }
}
