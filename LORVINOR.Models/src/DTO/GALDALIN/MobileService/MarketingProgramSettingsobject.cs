using System;
using System.CodeDom.Compiler;
using Newtonsoft.Json;
using LORVINOR.Utilities;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    ///     determine marketing program
    /// </summary>
    [GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class MarketingProgramSettingsobject
    {
        /// <summary>
        ///     Gets or Sets Type
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DefaultEnumConverter))]
        public MarketingProgramType? Type { get; set; }

        /// <summary>
        /// gets the build blackcardguestdetails object
        /// </summary>
        public Prospect BlackCardGuestDetails
        {
            get
            {
                return this.Type == MarketingProgramType.BLACK_CARD_GUEST && this.Configuration != null ? JsonConvert.DeserializeObject<Prospect>(this.Configuration.ToString()) : null;
            }
        }

        /// <summary>
        ///     Gets or Sets Config
        ///     additional settings for a marketing program
        /// </summary>
        [JsonProperty("configuration", NullValueHandling = NullValueHandling.Ignore)]
        public object Configuration { get; set; }

        /// <summary>
        ///     Convert to json string
        /// </summary>
        /// <returns></returns>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }

        /// <summary>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static MarketingProgramSettingsobject FromJson(string data)
        {
            return JsonConvert.DeserializeObject<MarketingProgramSettingsobject>(data,
                new JsonSerializerSettings());
        }
    }
}
