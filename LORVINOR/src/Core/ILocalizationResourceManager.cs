/*
 * Contract for loading and serving localized resources. It loads them, checks a cache, and
 * prepares them for a SupportedCountry. It then serves strings, images and links by key, along
 * with the current culture, locale and language. GetLocaleForRegion resolves a SupportedLocale
 * from an optional country and language. ChangeLanguage and the load calls report success as a
 * bool. Every member is marked NoInlining.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace LORVINOR.Core
{
    public interface ILocalizationResourceManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> LoadResources();

        /// <summary>
        /// userCMSLocale defaults to null, so a region can be prepared without naming a locale.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task PrepareResourcesForRegion(SupportedCountry region, string userCMSLocale = null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        SupportedLocale GetLocaleForRegion(SupportedCountry? region = null, Language? userLang = null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool CheckResourcesCache();

        [MethodImpl(MethodImplOptions.NoInlining)]
        CultureInfo GetCurrentCulture();

        [MethodImpl(MethodImplOptions.NoInlining)]
        SupportedLocale GetCurrentLocale();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> ChangeLanguage(Language lang);

        [MethodImpl(MethodImplOptions.NoInlining)]
        List<Language> GetAvailableLanguages();
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetString(string key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetDefaultString(string key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetImage(string key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetLink(string key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string TryGetLink(string key);

        /// <summary>
        /// These key checks let a caller test for a string or link before looking it up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool ContainsStringKey(string key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool ContainsLinkKey(string key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsEnglish();

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetCurrentLanguageTwoLettersCode();

        [MethodImpl(MethodImplOptions.NoInlining)]
        CultureInfo GetUnifiedDateTimeFormatCulture();
    }
}
