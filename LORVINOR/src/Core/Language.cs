/*
 * Supported languages, each given a display name and a two-letter code through EnumHelper.
 */
using LORVINOR.Core.Extensions;

namespace LORVINOR.Core
{
    public enum Language
    {
        [EnumHelper(DisplayName = "English", Code = "en")] English,
        [EnumHelper(DisplayName = "Español", Code = "es")] Spanish
    }
}
