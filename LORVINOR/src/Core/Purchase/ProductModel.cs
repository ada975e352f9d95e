/*
 * Mutable store-product record gathering an identifier, localized price data, title, description,
 * discounts, an introductory offer and downloadable-content details; every member is a plain
 * get/set pair with no validation or derived value.
 */
using System.Collections.Generic;

namespace LORVINOR.Core.Purchase
{
    public class ProductModel
    {
        string productIdentifier;

        public string ProductIdentifier
        {
            get { return productIdentifier; }
            set { productIdentifier = value; }
        }
        string priceLocale;

        public string PriceLocale
        {
            get { return priceLocale; }
            set { priceLocale = value; }
        }
        /// <summary>
        /// Price is a double, and its formatting context is kept apart in PriceLocale and
        /// CurrencySymbol.
        /// </summary>
        double price;

        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Stays null until assigned; nothing here creates an empty list, so readers must handle
        /// null.
        /// </summary>
        List<Discount> discounts;

        public List<Discount> Discounts
        {
            get { return discounts; }
            set { discounts = value; }
        }

        /// <summary>
        /// Size value kept as a long; this class sets no unit and does not tie it to
        /// IsDownloadable.
        /// </summary>
        long downloadableContentLenght;

        public long DownloadableContentLenght
        {
            get { return downloadableContentLenght; }
            set { downloadableContentLenght = value; }
        }

        string downloadableContentVersion;

        public string DownloadableContentVersion
        {
            get { return downloadableContentVersion; }
            set { downloadableContentVersion = value; }
        }

        /// <summary>
        /// Reuses Discount to describe an introductory offer; it is null until one is assigned.
        /// </summary>
        Discount introductoryPrice;

        public Discount IntroductoryPrice
        {
            get { return introductoryPrice; }
            set { introductoryPrice = value; }
        }

        bool isDownloadable;

        public bool IsDownloadable
        {
            get { return isDownloadable; }
            set { isDownloadable = value; }
        }

        string currencySymbol;

        public string CurrencySymbol
        {
            get { return currencySymbol; }
            set { currencySymbol = value; }
        }
    }
}
