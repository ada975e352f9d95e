using System = global::System;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;
    using System.Collections.ObjectModel;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffClubCapacityHistoryResponse
    {
        [JsonProperty("crowdHistory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<CrowdHistoryItem> CrowdHistory { get; set; }

        [JsonProperty("maxCapacity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MaxCapacity { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static BffClubCapacityHistoryResponse FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffClubCapacityHistoryResponse>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
