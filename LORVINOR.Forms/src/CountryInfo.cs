/*
 * Supplies the state or province codes for a payment address: Canada gets its 13 province and
 * territory codes, and every other country value gets the 50 US states plus DC.
 */
using System.Collections.Generic;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The states or provinces a payment address may name, as postal abbreviations.
    /// </summary>
    public static class CountryInfo
    {
        static readonly string[] UsaStates =
        {
            "AL", "AK", "AZ", "AR", "CA", "CO", "CT", "DE", "DC", "FL", "GA", "HI", "ID", "IL", "IN", "IA", "KS",
            "KY", "LA", "ME", "MD", "MA", "MI", "MN", "MS", "MO", "MT", "NE", "NV", "NH", "NJ", "NM", "NY", "NC",
            "ND", "OH", "OK", "OR", "PA", "RI", "SC", "SD", "TN", "TX", "UT", "VT", "VA", "WA", "WV", "WI", "WY"
        };

        static readonly string[] CanadaProvinces = { "AB", "BC", "MB", "NB", "NL", "NS", "NT", "NU", "ON", "PE", "QC", "SK", "YT" };

        public static List<string> GetProvinces(PaymentInfoCountry country)
        {
            // Each call builds a new list, so a caller can change its copy without touching the
            // shared arrays.
            return new List<string>(country == PaymentInfoCountry.Canada ? CanadaProvinces : UsaStates);
        }
    }
}
