using Newtonsoft.Json;
using LORVINOR.Utilities;

using System.Collections.ObjectModel;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
   
    public class BffUserDetails
    {
        [JsonProperty("ctaConfiguration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ClientCtaConfiguration CtaConfiguration { get; set; }

        [JsonProperty("enrolledMarketingPrograms", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(DefaultEnumConverter))]
        public ObservableCollection<MarketingProgramType> EnrolledMarketingPrograms { get; set; }

        [JsonProperty("featureFlagDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FeatureFlagSettings FeatureFlagDetails { get; set; }

        [JsonProperty("fitnessProfile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BffProfile FitnessProfile { get; set; }

        [JsonProperty("memberStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DefaultEnumConverter))]
        public BffUserDetailsMemberStatus? MemberStatus { get; set; }

        [JsonProperty("memberships", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<BffMembership> Memberships { get; set; }

        [JsonProperty("programsSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<MarketingProgramSettingsobject> ProgramsSettings { get; set; }

        [JsonProperty("user", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BffUser User { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        public static BffUserDetails FromJson(string data) => JsonConvert.DeserializeObject<BffUserDetails>(data, new JsonSerializerSettings());
    }
}
