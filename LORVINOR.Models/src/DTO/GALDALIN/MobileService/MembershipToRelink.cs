using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    using System = global::System;
    
    
    /// <summary>
    /// DTO to represent an existing Membership relink
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class MembershipToRelink
    {
        [Newtonsoft.Json.JsonProperty("memberBarcode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MemberBarcode { get; set; }
        
        [Newtonsoft.Json.JsonProperty("memberYearOfBirth", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MemberYearOfBirth { get; set; }
        
        [Newtonsoft.Json.JsonProperty("memberZipCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MemberZipCode { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject((object)this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static MembershipToRelink FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MembershipToRelink>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
