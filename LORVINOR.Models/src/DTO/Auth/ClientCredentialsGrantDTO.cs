/*
 * Carries the request body for an OAuth client credentials grant and converts it to and from JSON.
 * All fields start as empty strings, and grant type is fixed at client_credentials unless
 * deserialization replaces it.
 */
using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.Auth
{
   public class ClientCredentialsGrantDTO
   {
      private string audience = string.Empty;
      private string clientId = string.Empty;
      private string clientSecret = string.Empty;
      private string grantType = "client_credentials";

      public ClientCredentialsGrantDTO()
      {
      }

      /// <summary>
      /// Required.Always on each property makes Json.NET throw when the value is missing or null on
      /// reading, and when it is null on writing.
      /// </summary>
      [JsonProperty("audience", Required = Required.Always)]
      public string Audience
      {
         get
         {
            return this.audience;
         }

         set
         {
            this.audience = value;
         }
      }

      [JsonProperty("client_id", Required = Required.Always)]
      public string ClientId
      {
         get
         {
            return this.clientId;
         }

         set
         {
            this.clientId = value;
         }
      }

      [JsonProperty("client_secret", Required = Required.Always)]
      public string ClientSecret
      {
         get
         {
            return this.clientSecret;
         }

         set
         {
            this.clientSecret = value;
         }
      }

      [JsonProperty("grant_type", Required = Required.Always)]
      public string GrantType
      {
         get
         {
            return this.grantType;
         }

         // Private, yet Json.NET still uses it because the property carries JsonProperty, so
         // FromJson can overwrite the default.
         private set
         { 
            this.grantType = value; 
         }
      }

      public string ToJson()
      {
         return JsonConvert.SerializeObject(this);
      }

      public static ClientCredentialsGrantDTO FromJson(string data)
      {
         return JsonConvert.DeserializeObject<ClientCredentialsGrantDTO>(data);
      }
   }
}
