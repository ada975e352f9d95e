/*
 * Each locale pairs a SupportedCountry and a Language with a regex on a locale code, two culture
 * names and a flag. Exactly one locale per country sets the flag: English everywhere except
 * Mexico, where Spanish does. The two culture names differ only for EnCa (en-CA, en-US) and EnMx
 * (en-US, en-MX).
 */
namespace LORVINOR.Core
{
    public enum SupportedLocale
    {
        [LocalesRule(SupportedCountry.USA, Language.English, "^en.*$", "en-US", "en-US", true)] EnUs,
        [LocalesRule(SupportedCountry.USA, Language.Spanish, "^es.*$", "es-US", "es-US", false)] EsUs,
        [LocalesRule(SupportedCountry.Canada, Language.English, "^en.*$", "en-CA", "en-US", true)] EnCa,
        [LocalesRule(SupportedCountry.PuertoRico, Language.English, "^en.*$", "en-US", "en-US", true)] EnPr,
        [LocalesRule(SupportedCountry.PuertoRico, Language.Spanish, "^es.*$", "es-US", "es-US", false)] EsPr,
        [LocalesRule(SupportedCountry.Mexico, Language.English, "^en.*$", "en-US", "en-MX", false)] EnMx,
        [LocalesRule(SupportedCountry.Mexico, Language.Spanish, "^es.*$", "es-MX", "es-MX", true)] EsMx,
        [LocalesRule(SupportedCountry.Australia, Language.English, "^en.*$", "en-US", "en-US", true)] EnAu
    }
}
