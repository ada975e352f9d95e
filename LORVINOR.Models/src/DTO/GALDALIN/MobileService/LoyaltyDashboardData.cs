using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    using System = global::System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class LoyaltyDashboardData
    {
        [Newtonsoft.Json.JsonProperty("promotionCtaKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PromotionCtaKey { get; set; }
        
        [Newtonsoft.Json.JsonProperty("referredUsers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<LORVINOR.Models.DTO.GALDALIN.MobileService.BffReferredUser> ReferredUsers { get; set; }
        
        
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject((object)this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static LoyaltyDashboardData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LoyaltyDashboardData>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
