using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffSportWokoutsResponse
    {
        [JsonProperty("sports", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<BffSportWorkout> Sports { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        public static BffSportWokoutsResponse FromJson(string data) => JsonConvert.DeserializeObject<BffSportWokoutsResponse>(data, new JsonSerializerSettings());
    }
}
