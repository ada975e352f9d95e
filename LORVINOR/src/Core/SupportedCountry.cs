/*
 * Supported countries. Through EnumHelper, each carries a display name, a two-letter code and the
 * string resource id of its localized name. USA is zero, so an unset value reads as USA.
 */
using LORVINOR.Core.Extensions;

namespace LORVINOR.Core
{
    public enum SupportedCountry
    {
        [EnumHelper(DisplayName = "USA", Code = "US", StringResourceId = "UnitedStatesText")] USA,
        [EnumHelper(DisplayName = "Canada", Code = "CA", StringResourceId = "CanadaText")] Canada,
        [EnumHelper(DisplayName = "Puerto Rico", Code = "PR", StringResourceId = "PuertoRicoText")] PuertoRico,
        [EnumHelper(DisplayName = "Mexico", Code = "MX", StringResourceId = "MexicoText")] Mexico,
        [EnumHelper(DisplayName = "Australia", Code = "AU", StringResourceId = "AustraliaText")] Australia
    }
}
