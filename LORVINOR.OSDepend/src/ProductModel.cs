/*
 * Plain data for store products: title, description, price and currency details, discounts and
 * introductory price, and downloadable-content size and version. Discount describes one offer by
 * identifier, period count, payment mode and price; PurchaseRequest has no members.
 */
using System.Collections.Generic;
using LORVINOR.Core.Purchase;

namespace LORVINOR.OSDepend
{
    public class ProductModel
    {
        public List<Discount> Discounts { get; set; }
        public long DownloadableContentLenght { get; set; }
        public string DownloadableContentVersion { get; set; }
        public Discount IntroductoryPrice { get; set; }
        public bool IsDownloadable { get; set; }
        public string Description { get; set; }
        public string Title { get; set; }
        public double Price { get; set; }
        public string PriceLocale { get; set; }
        public string ProductIdentifier { get; set; }
        public string CurrencySymbol { get; set; }
    }

    public class Discount
    {
        public string Identifier { get; set; }
        public ulong NumberOfPerion { get; set; }
        public ProductDiscountPaymentMode PaymentMode { get; set; }
        public double Price { get; set; }
        public string PriceLocale { get; set; }
    }

    public class PurchaseRequest
    {
    }
}
