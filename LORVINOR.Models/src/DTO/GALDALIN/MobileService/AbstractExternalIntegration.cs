using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;


    /// <summary>
    /// abstract payload
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class AbstractExternalIntegration 
    {
        /// <summary>
        /// Gets or sets the syncPayload.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("syncPayload", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AbstractExternalPayload SyncPayload { get; set; }
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }


        /// <summary>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static AbstractExternalIntegration FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AbstractExternalIntegration>(data, new JsonSerializerSettings());
        }
    }
}
