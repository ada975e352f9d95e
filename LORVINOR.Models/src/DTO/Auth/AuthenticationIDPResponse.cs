/*
 * Turns a flat key-value map of token data into read-only properties, and builds that map from an
 * OIDC LoginResult. FormatAuthResponse writes keys the constructor reads, so its output can be fed
 * straight back into the constructor, for example after storing the map. Absent keys leave a
 * property null, or Expiration at its default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using IdentityModel.OidcClient;

namespace LORVINOR.Models.DTO.Auth
{
    public class AuthenticationIDPResponse
    {
        public string AccessToken { get; private set; }
        public DateTime Expiration { get; private set; }
        public string TokenType { get; private set; }
        public string IdToken { get; private set; }
        public string RefreshToken { get; private set; }
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// expires_in and expiration both set Expiration; expiration is checked last, so it wins
        /// when both are present.
        /// </summary>
        public AuthenticationIDPResponse(Dictionary<string, string> properties)
        {
            if (properties.ContainsKey("access_token"))
            {
                AccessToken = properties["access_token"];
            }

            if (properties.ContainsKey("id_token"))
            {
                IdToken = properties["id_token"];
            }

            if (properties.ContainsKey("refresh_token"))
            {
                RefreshToken = properties["refresh_token"];
            }

            if (properties.ContainsKey("token_type"))
            {
                TokenType = properties["token_type"];
            }

            if (properties.ContainsKey("error"))
            {
                ErrorMessage = properties["error"];
            }

            if (properties.ContainsKey("expires_in"))
            {
                // A relative lifetime such as "3600" becomes an absolute UTC time one hour after
                // the moment of parsing.
                double seconds = double.Parse(properties["expires_in"]);
                Expiration = DateTime.UtcNow.AddSeconds(seconds);
            }

            if (properties.ContainsKey("expiration"))
            {
                // Parsed with the invariant culture, matching how FormatAuthResponse formats it,
                // so the stored round trip does not depend on device locale.
                Expiration = DateTime.Parse(properties["expiration"], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Null or empty strings are skipped and token_type is never written, so TokenType stays
        /// null on this path; expiration is always written.
        /// </summary>
        public static Dictionary<string, string> FormatAuthResponse(LoginResult loginResult)
        {
            var properties = new Dictionary<string, string>();
            
            if (!string.IsNullOrEmpty(loginResult.AccessToken))
            {
                properties["access_token"] = loginResult.AccessToken;
            }

            if (!string.IsNullOrEmpty(loginResult.RefreshToken))
            {
                properties["refresh_token"] = loginResult.RefreshToken;
            }

            if (!string.IsNullOrEmpty(loginResult.IdentityToken))
            {
                properties["id_token"] = loginResult.IdentityToken;
            }

            if (!string.IsNullOrEmpty(loginResult.Error))
            {
                properties["error"] = loginResult.Error;
            }

            properties["expiration"] = loginResult.AccessTokenExpiration.ToString(CultureInfo.InvariantCulture);
            return properties;
        }
    }
}
