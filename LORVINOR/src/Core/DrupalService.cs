using System;
using System.Net.Http;
using LORVINOR.Utilities;
using Newtonsoft.Json;

namespace LORVINOR.Core
{
    /// <summary>
    /// Reads the offers' fine print from the legacy content service (a JSON:API list of offer terms).
    /// </summary>
    public class DrupalService
    {
        /// <summary>
        /// The raw JSON at the given address, or null when it cannot be fetched.
        /// </summary>
        public string GetFinePrintPayload(string url)
        {
            if (string.IsNullOrEmpty(url))
                return null;
            try
            {
                using var client = new HttpClient();
                return client.GetStringAsync(url).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                Logger.Current.Error(e);
                return null;
            }
        }
    }

    public class DrupalServiceRootDTO
    {
        [JsonProperty("data")]
        public DrupalServiceDataDTO[] Data { get; set; }
    }

    public class DrupalServiceDataDTO
    {
        [JsonProperty("attributes")]
        public DrupalServiceAttributesDTO Attributes { get; set; }
    }

    public class DrupalServiceAttributesDTO
    {
        [JsonProperty("field_offer_code")]
        public string OfferCode { get; set; }

        [JsonProperty("field_term_content")]
        public DrupalServiceTextDTO FieldTermContent { get; set; }
    }

    public class DrupalServiceTextDTO
    {
        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
