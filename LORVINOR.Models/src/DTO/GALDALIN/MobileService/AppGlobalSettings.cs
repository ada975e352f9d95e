using Newtonsoft.Json;
using System;
using System.Linq;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Global settings for the app.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class AppGlobalSettings  
    {
        /// <summary>
        /// The time on the server to calculate offsets from.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("serverTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? ServerTime { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }


        /// <summary>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static AppGlobalSettings FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AppGlobalSettings>(data, new JsonSerializerSettings());
        }
    }
}
