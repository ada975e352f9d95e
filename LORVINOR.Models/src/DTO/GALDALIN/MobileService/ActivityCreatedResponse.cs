using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;


    /// <summary>
    /// Response payload for a created activity.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class ActivityCreatedResponse  
    {
        /// <summary>
        /// Gets or sets the galdalinActivityId.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("galdalinActivityId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinActivityId { get; set; }
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }


        /// <summary>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ActivityCreatedResponse FromJson(string data)
        {
            return JsonConvert.DeserializeObject<ActivityCreatedResponse>(data, new JsonSerializerSettings());
        }
    }
}
