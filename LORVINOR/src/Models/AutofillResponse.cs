/*
 * Defines the JSON shape of an address autofill reply for Newtonsoft.Json. The reply is a list of
 * suggestions, and each suggestion has optional address parts keyed in snake_case. No key is
 * mandatory because of Required.Default, and any key the JSON lacks leaves its property null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace LORVINOR.Models
{
    public class AutofillLocationResponse
    {
        #region Private Memmber Variables

        private string description;
        private string addressnumber;
        private string postcode;
        private string addressline1;
        private string region;
        private string addresslevel2;

        #endregion

        #region Public Properties

        [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Description { get; set; }

        [JsonProperty("address_number", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string AddressNumber { get; set; }

        [JsonProperty("postcode", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Postcode { get; set; }

        /// <summary>
        /// The JSON key has an underscore before the digit (address_line1). The property can be
        /// renamed freely, but this string must match the incoming key or the value is silently
        /// dropped.
        /// </summary>
        [JsonProperty("address_line1", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string AddressLine1 { get; set; }

        [JsonProperty("region", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Region { get; set; }

        [JsonProperty("address_level2", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string AddressLevel2 { get; set; }

        #endregion
    }

    public class AutofillResponse
    {
        #region Private Memmber Variables

        private List<AutofillLocationResponse> suggestions;
        #endregion

        #region Public Properties

        /// <summary>
        /// A missing suggestions key leaves this property null, not an empty list, so callers must
        /// check it before iterating.
        /// </summary>
        [JsonProperty("suggestions", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public List<AutofillLocationResponse> Suggestions { get; set; }

        #endregion

    }
}
