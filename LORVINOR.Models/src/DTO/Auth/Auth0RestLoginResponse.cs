/*
 * Maps the JSON body of a token endpoint reply and converts it to and from JSON with Newtonsoft.
 * Every property is optional, so a body with only tokens or only error fields parses alike, and
 * null properties are left out when serialized.
 */
namespace LORVINOR.Models.DTO.Auth
{
    using Newtonsoft.Json;

    public class Auth0RestLoginResponse
    {
        [JsonProperty("access_token", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RefreshToken { get; set; }

        [JsonProperty("id_token", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string IdToken { get; set; }

        [JsonProperty("scope", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Scope { get; set; }

        /// <summary>
        /// Nullable so a reply without expires_in stays null instead of reading as zero seconds.
        /// </summary>
        [JsonProperty("expires_in", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ExpiresIn { get; set; }

        [JsonProperty("token_type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TokenType { get; set; }

        /// <summary>
        /// Error and ErrorDescription share the class with the token fields, so one type reads
        /// either reply shape without a separate error model.
        /// </summary>
        [JsonProperty("error", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Error { get; set; }
        
        [JsonProperty("error_description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorDescription { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Json.NET by default ignores JSON fields with no matching property, so extra reply fields
        /// do not fail parsing.
        /// </summary>
        public static Auth0RestLoginResponse FromJson(string data)
        {
            return JsonConvert.DeserializeObject<Auth0RestLoginResponse>(data);
        }
    }
}
