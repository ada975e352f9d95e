/*
 * Attribute carrying one locale mapping: a country and language with a pattern, the app locale,
 * the CMS locale and a region-default flag, all fixed in the constructor and exposed read-only.
 */
using System;

namespace LORVINOR.Core
{
    /// <summary>
    /// With no AttributeUsage given, it may go on any target but only once per target.
    /// </summary>
    public class LocalesRule : Attribute
    {
        private readonly SupportedCountry _country;
        private readonly Language _language;
        private readonly string _pattern;
        private readonly string _appLocale;
        private readonly string _cmsLocale;
        private readonly bool _defaultForRegion;

        public SupportedCountry Country => _country;
        public Language Language => _language;
        public string Pattern => _pattern;
        public string AppLocale => _appLocale;
        public string CMSLocale => _cmsLocale;
        public bool DefaultForRegion => _defaultForRegion;

        /// <summary>
        /// defaultForRegion is false unless passed.
        /// </summary>
        public LocalesRule(SupportedCountry country, Language language, string pattern, string appLocale, string cmsLocale, bool defaultForRegion = false)
        {
            _country = country;
            _language = language;
            _pattern = pattern;
            _appLocale = appLocale;
            _cmsLocale = cmsLocale;
            _defaultForRegion = defaultForRegion;
        }
    }
}
