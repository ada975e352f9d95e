/*
 * Holds one billing entry and shows its amounts as dollar strings with two decimals, plus flags
 * for whether each fee should be shown.
 */
using System;

namespace LORVINOR.Models
{
    public class BillingHistoryModel
    {
        public string Description { get; set; }

        public DateTime Date { get; set; }

        public double? Amount { get; set; }

        public double? LateFee { get; set; }

        public double? ServiceFee { get; set; }

        /// <summary>
        /// Example: 5 formats as "$ 5.00". A null amount formats as "$ " with no digits.
        /// </summary>
        public string AmountString => string.Format(_amountFormat, Amount);

        public string LateFeeString => string.Format(_amountFormat, LateFee);

        public string ServiceFeeString => string.Format(_amountFormat, ServiceFee);

        /// <summary>
        /// Hidden when the fee is null or exactly zero.
        /// </summary>
        public bool LateFeeVisible => LateFee != null && LateFee != 0;

        public bool ServiceFeeVisible => ServiceFee != null && ServiceFee != 0;

        private readonly string _amountFormat = "$ {0:0.00}";
    }
}
