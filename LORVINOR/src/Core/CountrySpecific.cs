/*
 * Picks a value by the user's country. CountrySpecific<T> keeps a default plus per-country
 * overrides in a dictionary and resolves them on each read of Value, asking
 * PFNavigation.CoreUserCountryCode for the country every time. The extension methods either wrap a
 * value into a CountrySpecific or turn the current country into an upper-case code string or a
 * one-element list, with USA mapped to Constants.DEFAULT_REGIONAL_GROUP.
 */
using System.Collections.Generic;
using LORVINOR.Core.Interfaces;

namespace LORVINOR.Core
{
    /// <summary>
    /// Provides value specific to a country, falling back to a default value if the current country is not supported.
    /// </summary>
    public class CountrySpecific<T>
    {
        /// <summary>
        /// Countries missing from this map get the default; the one-argument constructor leaves it
        /// empty, so Value then always returns the default.
        /// </summary>
        private readonly Dictionary<SupportedCountry, T> _countrySpecificValues;
        private readonly T _defaultValue;

        public CountrySpecific(T defaultValue)
        {
            _defaultValue = defaultValue;
            _countrySpecificValues = [];
        }

        /// <summary>
        /// USA and Puerto Rico keep the first value; every other supported country takes the second.
        /// </summary>
        public CountrySpecific(T defaultValue, T otherCountriesValue) : this(defaultValue)
        {
            // Example: with ("a", "b"), a USA or PuertoRico user reads "a" and a user in any other
            // SupportedCountry member reads "b".
            foreach (var country in System.Enum.GetValues<SupportedCountry>())
                if (country != SupportedCountry.USA && country != SupportedCountry.PuertoRico)
                    _countrySpecificValues[country] = otherCountriesValue;
        }

        public T Value
        {
            get
            {
                // The country is fetched on each get and not cached, so a change of user country
                // shows on the next read; only Item1 of the returned tuple is used.
                var userCountryCode = PFNavigation.CoreUserCountryCode();

                T specificValue;

                if (_countrySpecificValues.TryGetValue(userCountryCode.Item1, out specificValue))
                {
                    return specificValue;
                }

                return _defaultValue;
            }
        }
    }

    public static class CountrySpecificExtension
    {
        /// <summary>
        /// Wraps the value with no overrides, so the result gives this same value for every
        /// country.
        /// </summary>
        public static CountrySpecific<T> Specific<T>(this T defaultValue) where T : class
        {
            return new CountrySpecific<T>(defaultValue);
        }

        public static string Choose<T>(this CountrySpecific<T> countrySpecificValue, T countrySpecific, string empty = null)
        {
            var userCountryCode = PFNavigation.CoreUserCountryCode();
            // For USA the regional group constant is upper-cased; any other country returns its
            // enum name upper-cased, so PuertoRico gives "PUERTORICO".
            return userCountryCode.Item1 == SupportedCountry.USA ? Constants.DEFAULT_REGIONAL_GROUP.ToUpper() : userCountryCode.Item1.ToString().ToUpperInvariant();
        }

        public static List<string> ChooseList<T>(this CountrySpecific<T> countrySpecificValue, T countrySpecific)
        {
            var userCountryCode = PFNavigation.CoreUserCountryCode();
            return [userCountryCode.Item1 == SupportedCountry.USA ? Constants.DEFAULT_REGIONAL_GROUP.ToUpper() : userCountryCode.Item1.ToString().ToUpperInvariant()];
        }

        public static string GetChoose<T>(this T countrySpecific, string empty = null) where T : class
        {
            var userCountryCode = PFNavigation.CoreUserCountryCode();
            // Unlike Choose, the USA branch returns DEFAULT_REGIONAL_GROUP without upper-casing,
            // so its case is whatever the constant holds.
            return userCountryCode.Item1 == SupportedCountry.USA ? Constants.DEFAULT_REGIONAL_GROUP : userCountryCode.Item1.ToString().ToUpperInvariant();
        }

        public static List<string> GetChooseList<T>(this T countrySpecific) where T : class
        {
            var userCountryCode = PFNavigation.CoreUserCountryCode();
            // Same rule as GetChoose, wrapped in a one-element list.
            return [userCountryCode.Item1 == SupportedCountry.USA ? Constants.DEFAULT_REGIONAL_GROUP : userCountryCode.Item1.ToString().ToUpperInvariant()];
        }

        public static string GetChoose<T>(this T countrySpecific, System.Func<T, string> countrySelector, string empty = null) where T : class
        {
            var userCountryCode = PFNavigation.CoreUserCountryCode();
            return userCountryCode.Item1 == SupportedCountry.USA ? Constants.DEFAULT_REGIONAL_GROUP : userCountryCode.Item1.ToString().ToUpperInvariant();
        }

        public static string Choose<T>(this CountrySpecific<T> countrySpecific, System.Func<T, string> countrySelector, string empty = null)
        {
            var userCountryCode = PFNavigation.CoreUserCountryCode();
            return userCountryCode.Item1 == SupportedCountry.USA ? Constants.DEFAULT_REGIONAL_GROUP.ToUpper() : userCountryCode.Item1.ToString().ToUpperInvariant();
        }

        public static List<string> ChooseList<T>(this CountrySpecific<T> countrySpecific, System.Func<T, IList<string>> countryListSelector)
        {
            var userCountryCode = PFNavigation.CoreUserCountryCode();
            return [userCountryCode.Item1 == SupportedCountry.USA ? Constants.DEFAULT_REGIONAL_GROUP.ToUpper() : userCountryCode.Item1.ToString().ToUpperInvariant()];
        }
    }
}
