using System = global::System;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;
    using System.ComponentModel;
    using LORVINOR.Utilities;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffClassesResponse
    {
        [JsonProperty("abcClassId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AbcClassId { get; set; }

        [JsonProperty("attendees", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AttendeesResponse Attendees { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [JsonProperty("endBookingTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? EndBookingTime { get; set; }

        [JsonProperty("endTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? EndTime { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("startBookingTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? StartBookingTime { get; set; }

        [JsonProperty("startTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? StartTime { get; set; }

        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static BffClassesResponse FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffClassesResponse>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
