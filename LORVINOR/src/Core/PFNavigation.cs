using System;
using System.Globalization;
using System.Reflection;
using LORVINOR.Core.Extensions;
using LORVINOR.Core.Interfaces;

namespace LORVINOR.Core
{
    public static class PFNavigation
    {
        /// <summary>
        /// The user's country as the device's region gives it, matched on the EnumHelper Code of SupportedCountry;
        /// USA (Undetermined) when the region is none of the supported countries.
        /// </summary>
        public static (SupportedCountry country, CountryCodeSource confirmationSource) CoreUserCountryCode()
        {
            var regionCode = RegionInfo.CurrentRegion.TwoLetterISORegionName;
            foreach (var country in Enum.GetValues<SupportedCountry>())
                if (typeof(SupportedCountry).GetField(country.ToString()).GetCustomAttribute<EnumHelperAttribute>()?.Code == regionCode)
                    return (country, CountryCodeSource.Locale);
            return (SupportedCountry.USA, CountryCodeSource.Undetermined);
        }
    }
}
