using System;
using System.Linq;
using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// A single activity synced from an external app.
    /// </summary>
    public class ActivityPayload : AbstractExternalPayload
    {
        public ActivityPayload()
        {
            // Fixes the type tag so an activity payload always serializes with ACTIVITY as its
            // type.
            Type = ExternalPayloadType.ACTIVITY;
        }
        /// <summary>
        /// Gets or Sets ActivityName from the source service    /// </summary>
        [JsonProperty("sourceActivityName", NullValueHandling = NullValueHandling.Ignore)]
        public string ActivityName { get; set; }

        /// <summary>
        /// Gets or Sets AppBundle
        /// </summary>
        [JsonProperty("sourceAppBundle", NullValueHandling = NullValueHandling.Ignore)]
        public string AppBundle { get; set; }

        /// <summary>
        /// Gets or Sets AppId from the source service    /// </summary>
        [JsonProperty("sourceAppId", NullValueHandling = NullValueHandling.Ignore)]
        public string AppId { get; set; }

        /// <summary>
        /// Gets or Sets Date    /// </summary>
        [JsonProperty("date", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or Sets CaloriesBurned    /// </summary>
        [JsonProperty("caloriesBurned", NullValueHandling = NullValueHandling.Ignore)]
        public int CaloriesBurned { get; set; }

        /// <summary>
        /// Gets or Sets DurationInSeconds    /// </summary>
        [JsonProperty("durationInSeconds", NullValueHandling = NullValueHandling.Ignore)]
        public int DurationInSeconds { get; set; }
    }
}
