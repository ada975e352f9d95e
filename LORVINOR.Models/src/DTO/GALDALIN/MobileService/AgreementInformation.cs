using Newtonsoft.Json;
using LORVINOR.Utilities;
using System;
using System.Collections.ObjectModel;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Details about the membership agreement that does not include language. Most information is stored as internal service ids.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class AgreementInformation  
    {
        /// <summary>
        /// Gets or sets the agreementNumber.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("agreementNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AgreementNumber { get; set; }

        /// <summary>
        /// Start date for the agreement.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("beginDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(DateFormatConverter))]
        public System.DateTime? BeginDate { get; set; }

        /// <summary>
        /// Gets or sets the digitalExperience.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("digitalExperience", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(DefaultEnumConverter))]
        public DigitalExperience? DigitalExperience { get; set; }

        /// <summary>
        /// An object describing the documents tied to the agreement.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("documents", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObservableCollection<Document> Documents { get; set; }

        /// <summary>
        /// Gets or sets the downPayment.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("downPayment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? DownPayment { get; set; }

        /// <summary>
        /// Gets or sets the homeClub.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("homeClub", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AgreementHomeClub HomeClub { get; set; }

        /// <summary>
        /// The date the user joined.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("memberSinceDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(DateFormatConverter))]
        public System.DateTime? MemberSinceDate { get; set; }

        /// <summary>
        /// Gets or sets the membershipStatus.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("membershipStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MembershipStatus { get; set; }

        /// <summary>
        /// Gets or sets the membershipType.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("membershipType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [JsonConverter(typeof(DefaultEnumConverter))]
        public PlanCategory? MembershipType { get; set; }

        /// <summary>
        /// Gets or sets the renewalType.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("renewalType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RenewalType { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }


        /// <summary>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static AgreementInformation FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AgreementInformation>(data, new JsonSerializerSettings());
        }
    }
}
