/*
 * Orders offers by their standard monthly fee, parsed as an invariant-culture number. When either
 * fee is missing or cannot be parsed, the order falls back to comparing each offer's nullable
 * digital experience value.
 */
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System.Collections.Generic;
using System.Globalization;

namespace LORVINOR.Models
{
    public class BffMultipleOfferComparer : IComparer<BffMultipleOffer>
    {
        /// <summary>
        /// Sentinel returned by GetMonthlyFee. A fee that genuinely parses to -1 is treated the
        /// same as an unparsed one.
        /// </summary>
        private const int NotParsedMonthlyFee = -1;

        public int Compare(BffMultipleOffer leftOffer, BffMultipleOffer rightOffer)
        {
            var left = GetMonthlyFee(leftOffer);
            var right = GetMonthlyFee(rightOffer);

            // If only one side has a fee, fees are ignored entirely. Comparer<T?>.Default places a
            // null digital experience before any value.
            if(left == NotParsedMonthlyFee || right == NotParsedMonthlyFee)
            {
                // An offer without Details compares as having no digital experience.
                return Comparer<DigitalExperience?>.Default.Compare(leftOffer?.Details?.DigitalExperience, rightOffer?.Details?.DigitalExperience);
            }

            return Comparer<double>.Default.Compare(left, right);
        }

        private double GetMonthlyFee(BffMultipleOffer offer)
        {
            var monthlyFee = offer?.Fees?.Standard?.Monthly;

            // Example: Amount1 "19.99" parses to 19.99 whatever the device culture. "19,99" fails
            // because thousands separators are not allowed, so it yields the sentinel.
            if (monthlyFee != null && double.TryParse(monthlyFee.Amount1, NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
            {
                return result;
            }

            return NotParsedMonthlyFee;
        }
    }
}
