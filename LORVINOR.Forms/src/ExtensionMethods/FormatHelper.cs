using System.Globalization;
using LORVINOR.Forms.Resources;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Forms.ExtensionMethods
{
    public static class FormatHelper
    {
        /// <summary>
        /// An offer's headline price: the monthly amount and "/month", else the yearly amount
        /// and "/year"; empty when the offer has neither.
        /// </summary>
        public static (string, string) FormatFeeText(BffStandardFee fee)
        {
            if (HasValue(fee?.Monthly))
                return (FormatCurrency(fee.Monthly), "/" + Strings.MonthText);
            if (HasValue(fee?.Yearly))
                return (FormatCurrency(fee.Yearly), "/" + Strings.YearText);
            return (string.Empty, string.Empty);
        }

        /// <summary>
        /// "$10.00" for dollar amounts (USD, CAD or no unit), "EUR 10.00" for other units; the
        /// amount text as given when it is not a number.
        /// </summary>
        public static string FormatCurrency(Amount amount)
        {
            if (amount == null || string.IsNullOrEmpty(amount.Amount1))
                return string.Empty;
            if (!decimal.TryParse(amount.Amount1, NumberStyles.Number, CultureInfo.InvariantCulture, out var value))
                return amount.Amount1;
            var unit = amount.CurrencyUnit;
            var symbol = string.IsNullOrEmpty(unit) || unit == "USD" || unit == "CAD" ? "$" : unit + " ";
            return symbol + value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        static bool HasValue(Amount amount)
        {
            return amount != null && decimal.TryParse(amount.Amount1, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) && value > 0;
        }
    }
}
