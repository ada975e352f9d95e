using Newtonsoft.Json;
using LORVINOR.Utilities;
using System;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffSingleOfferDetails
    {
        [JsonConverter(typeof(DefaultEnumConverter))]
        [JsonProperty("category", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PlanCategory? Category { get; set; }

        [JsonConverter(typeof(DefaultEnumConverter))]
        [JsonProperty("digitalExperience", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DigitalExperience? DigitalExperience { get; set; }

        [JsonProperty("durationInMonths", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? DurationInMonths { get; set; }

        [JsonProperty("finePrint", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FinePrint { get; set; }

        [JsonProperty("firstDueDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateFormatConverter))]
        public DateTime? FirstDueDate { get; set; }

        [JsonProperty("firstMonthlyBillingDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateFormatConverter))]
        public DateTime? FirstMonthlyBillingDate { get; set; }

        [JsonConverter(typeof(DefaultEnumConverter))]
        [JsonProperty("headerLabel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OfferHeaderLabel? HeaderLabel { get; set; }

        [JsonProperty("joinURL", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string JoinURL { get; set; }

        [JsonConverter(typeof(DateFormatConverter))]
        [JsonProperty("membershipExpirationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? MembershipExpirationDate { get; set; }

        [JsonProperty("galdalinCampaignId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinCampaignId { get; set; }

        [JsonProperty("plan", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Plan { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        public static BffSingleOfferDetails FromJson(string data) => JsonConvert.DeserializeObject<BffSingleOfferDetails>(data, new JsonSerializerSettings());
    }
}
