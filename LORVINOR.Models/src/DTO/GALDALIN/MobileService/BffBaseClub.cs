
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffBaseClub
    {
        [JsonProperty("content", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ContentWithFinePrint Content { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Location Location { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("galdalinClubId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinClubId { get; set; }

        [JsonProperty("posClubId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PosClubId { get; set; }

        [JsonProperty("telephone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Telephone { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static BffBaseClub FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffBaseClub>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
