using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using LORVINOR.Utilities;
namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    using System = global::System;
    
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class FitBitIntegration : AbstractExternalIntegration
    {
        [Newtonsoft.Json.JsonProperty("datasourceType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(DefaultEnumConverter))]
        public LORVINOR.Models.DTO.GALDALIN.MobileService.DataSourceType? DatasourceType { get; set; }
        
        [Newtonsoft.Json.JsonProperty("syncPayload", Required = Newtonsoft.Json.Required.Always)]
        public LORVINOR.Models.DTO.GALDALIN.MobileService.AbstractExternalPayload SyncPayload { get; set; } = new LORVINOR.Models.DTO.GALDALIN.MobileService.AbstractExternalPayload();
        
        
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject((object)this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static FitBitIntegration FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FitBitIntegration>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
