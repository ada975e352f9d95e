/*
 * Carries the audience, client id, client secret and grant type of a client-credentials token
 * request under their snake_case JSON keys.
 */
using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.Auth
{
    public class ClientCredentialsGrantDTO
    {
        private string _audience;
        private string _clientId;
        private string _clientSecret;
        private string _grantType = "client_credentials";

        /// <summary>
        /// Required.Always makes Newtonsoft.Json reject JSON that lacks this key or sets it to
        /// null, and the same holds for the other three keys.
        /// </summary>
        [JsonProperty("audience", Required = Required.Always)]
        public string Audience { set => _audience = value; }

        [JsonProperty("client_id", Required = Required.Always)]
        public string ClientId { set => _clientId = value; }

        [JsonProperty("client_secret", Required = Required.Always)]
        public string ClientSecret { set => _clientSecret = value; }

        /// <summary>
        /// Has only a private setter and defaults to the client-credentials grant type unless set
        /// through deserialization.
        /// </summary>
        [JsonProperty("grant_type", Required = Required.Always)]
        public string GrantType { get => _grantType; private set => _grantType = value; }
    }
}
