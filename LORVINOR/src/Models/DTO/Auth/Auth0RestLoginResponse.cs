/*
 * Maps a token endpoint's JSON reply onto one object that can hold either the issued tokens and
 * their lifetime or an error code and its description, with each snake_case key bound to a
 * write-only property.
 */
using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.Auth
{
    public class Auth0RestLoginResponse
    {
        private string _accessToken;
        private string _refreshToken;
        private string _idToken;
        private string _scope;
        private int? _expiresIn;
        private string _tokenType;
        private string _error;
        private string _errorDescription;

        /// <summary>
        /// Required.Default lets any key be absent, and NullValueHandling.Ignore skips the setter
        /// for a JSON null, so both success and error replies fit this type and unset fields keep
        /// their defaults.
        /// </summary>
        [JsonProperty("access_token", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccessToken { set => _accessToken = value; }

        [JsonProperty("refresh_token", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RefreshToken { set => _refreshToken = value; }

        [JsonProperty("id_token", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string IdToken { set => _idToken = value; }

        [JsonProperty("scope", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Scope { set => _scope = value; }

        /// <summary>
        /// Nullable, so a reply without expires_in leaves the value null rather than zero.
        /// </summary>
        [JsonProperty("expires_in", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ExpiresIn { set => _expiresIn = value; }

        [JsonProperty("token_type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TokenType { set => _tokenType = value; }

        [JsonProperty("error", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Error { set => _error = value; }

        [JsonProperty("error_description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorDescription { set => _errorDescription = value; }
    }
}
