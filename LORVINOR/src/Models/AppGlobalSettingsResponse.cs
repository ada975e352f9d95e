/*
 * Maps the service settings object into a flat response and holds per-platform minimum OS version
 * strings.
 */
using System;
using Newtonsoft.Json;

namespace LORVINOR.Models
{
    public partial class AppGlobalSettingsResponse
    {
        public AppGlobalSettingsResponse(DTO.GALDALIN.MobileService.AppGlobalSettings appGlobalSettings)
        {
            // Each check returns early, so a missing ServerTime leaves all three properties unset,
            // and a missing TranslationChangeDate also skips RecommendedCategory; for example,
            // ServerTime set with TranslationChangeDate null yields only ServerTime.
            if (appGlobalSettings is null) return;
            if (appGlobalSettings.ServerTime is not DateTime serverTime) return;
            ServerTime = serverTime;

            if (appGlobalSettings.TranslationChangeDate is not DateTime translationChangeDate) return;
            TranslationChangeDate = translationChangeDate;

            if (!string.IsNullOrEmpty(appGlobalSettings.RecommendedCategory)) RecommendedCategory = appGlobalSettings.RecommendedCategory;
        }

        public string RecommendedCategory { set; get; }
        public DateTime? ServerTime { set; get; }
        public DateTime? TranslationChangeDate { set; get; }
    }


    public partial class MinSupportedOSVersions
    {
        [JsonIgnore] public Version AndroidVersion { get; }
        [JsonIgnore] public Version IosVersion { get; }
        public string Android { set; get; }
        public string Ios { set; get; }
    }
}
