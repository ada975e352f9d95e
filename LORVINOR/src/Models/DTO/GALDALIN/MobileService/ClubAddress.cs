/*
 * Binds a club address JSON object to five string properties through Newtonsoft attributes; none
 * is required, so a partial address still deserializes and its absent parts stay null.
 */
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// A club's postal address (ClubShortDetails.Address, Location.Address; no file held it).
    /// </summary>
    public partial class ClubAddress
    {
        /// <summary>
        /// Required.Default lets the key be absent, and NullValueHandling.Ignore drops a null value
        /// from serialized output.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("line1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Line1 { get; set; }

        [Newtonsoft.Json.JsonProperty("city", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string City { get; set; }

        /// <summary>
        /// Kept as the raw string the server sends, with no enum or format check.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("stateCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string StateCode { get; set; }

        [Newtonsoft.Json.JsonProperty("postalCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PostalCode { get; set; }

        [Newtonsoft.Json.JsonProperty("countryCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CountryCode { get; set; }
    }
}
