/*
 * Plain mutable record for one product discount: identifier, period count, payment mode, price and
 * price locale, each a get/set pair with no checks.
 */
namespace LORVINOR.Core.Purchase
{
    public class Discount
    {
        string identifier;

        public string Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }

        /// <summary>
        /// Unsigned, so the period count can never be negative; zero is accepted.
        /// </summary>
        ulong numberOfPerion;

        public ulong NumberOfPerion
        {
            get { return numberOfPerion; }
            set { numberOfPerion = value; }
        }

        ProductDiscountPaymentMode paymentMode;

        public ProductDiscountPaymentMode PaymentMode
        {
            get { return paymentMode; }
            set { paymentMode = value; }
        }

        /// <summary>
        /// Price carries no currency of its own; it is read together with PriceLocale.
        /// </summary>
        double price;

        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        string priceLocale;

        public string PriceLocale
        {
            get { return priceLocale; }
            set { priceLocale = value; }
        }
    }
}
