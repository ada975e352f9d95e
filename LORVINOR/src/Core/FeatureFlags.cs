using System.Collections.Generic;
using System.Linq;

namespace LORVINOR.Core
{
    /// <summary>
    /// The feature toggles of the current configuration, by name (AnalyticsService hands them to each provider).
    /// </summary>
    public static class FeatureFlags
    {
        public static Dictionary<string, bool> GetCurrentFeatureFlags()
        {
            var toggles = (AppConfiguration.Current as AppConfiguration)?.FeatureToggles;
            return typeof(FeatureToggles).GetProperties()
                .Where(property => toggles != null && property.PropertyType == typeof(bool))
                .ToDictionary(property => property.Name, property => (bool)property.GetValue(toggles));
        }
    }
}
