/*
 * Formats a club address into display strings. It also turns a country code into its English
 * country name by scanning the region of every specific culture installed in .NET.
 */
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System.Globalization;

namespace LORVINOR.Models
{
    public static class ClubServiceDTOExtensions
    {
        public static string FormatAddress(this ClubAddress galdalinAddress)
        {
            // A null address or null parts concatenate as empty strings, so only the separators
            // remain, for example ", ,  ".
            return galdalinAddress?.Line1 + ", " + galdalinAddress?.City + ", " + galdalinAddress?.StateCode + " " + galdalinAddress?.PostalCode;
        }

        public static string GetCityStateZip(this ClubAddress galdalinAddress)
        {
            return galdalinAddress?.City + ", " + galdalinAddress?.StateCode + " " + galdalinAddress?.PostalCode;
        }

        public static string GetCountry(this ClubAddress galdalinAddress)
        {
            return GetCountryByCode(galdalinAddress?.CountryCode);
        }

        public static string GetCountryByCode(string countryCode)
        {
            var cultureList = CultureInfo.GetCultures(CultureTypes.SpecificCultures);

            foreach (var culture in cultureList)
            {
                var region = new RegionInfo(culture.Name);

                // Region names are upper case and the input is not normalised, so "us" never
                // matches and comes back unchanged.
                if (region.Name.ToUpper() == countryCode)
                {
                    // The loop keeps going after a match. Because countryCode now holds a name
                    // such as "United States", later region codes no longer equal it.
                    countryCode = region.EnglishName;
                }
            }

            // A null or unmatched code is returned exactly as given.
            return countryCode;
        }
    }
}
