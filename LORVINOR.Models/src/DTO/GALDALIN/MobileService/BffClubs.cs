
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;
    using System.Collections.ObjectModel;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffClubs
    {
        [JsonProperty("clubs", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<BffBaseClub> Clubs { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static BffClubs FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffClubs>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
