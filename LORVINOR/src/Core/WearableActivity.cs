using System;

namespace LORVINOR.Core
{
    /// <summary>
    /// A workout read from a wearable source, as it is synced to the server.
    /// </summary>
    public class WearableActivity
    {
        public string Udid { get; set; }
        public string Sport { get; set; }
        public string AppBundle { get; set; }
        public DateTime Date { get; set; }
        public TimeSpan Duration { get; set; }
        public int Calories { get; set; }
    }
}
