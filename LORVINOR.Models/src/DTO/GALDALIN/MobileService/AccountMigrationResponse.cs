using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;


    /// <summary>
    /// Response for an account migration.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class AccountMigrationResponse 
    {
        /// <summary>
        /// Gets or sets the galdalinUserId.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("galdalinUserId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinUserId { get; set; }
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }


        /// <summary>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static AccountMigrationResponse FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AccountMigrationResponse>(data, new JsonSerializerSettings());
        }
    }
}
