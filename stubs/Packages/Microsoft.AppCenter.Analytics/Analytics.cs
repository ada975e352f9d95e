// Stand-in for the Microsoft.AppCenter.Analytics package: events are recorded in the local App Center log
// once the service is started; nothing is sent anywhere.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (!AppCenter.IsStarted(typeof(Analytics)))
                return;
            var values = properties == null ? string.Empty : string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            AppCenter.Log($"event {name} {values}".TrimEnd());
        }
    }
}
