using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    using System = global::System;
    
    
    /// <summary>
    /// DTO to pass a Membership number or Barcode to link to user
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class MembershipToLink
    {
        [Newtonsoft.Json.JsonProperty("abcBarcode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AbcBarcode { get; set; }
        
        [Newtonsoft.Json.JsonProperty("abcClubId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AbcClubId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("abcMemberId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AbcMemberId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("abcPostalCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AbcPostalCode { get; set; }

        [Newtonsoft.Json.JsonProperty("abcBirthYear", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AbcBirthYear { get; set; }
        
        
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject((object)this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static MembershipToLink FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MembershipToLink>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
