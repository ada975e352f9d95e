using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;


    /// <summary>
    /// Data for an account migration.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class AccountMigrationRequest  
    {
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("email", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Email { get; set; }
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }


        /// <summary>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static AccountMigrationRequest FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AccountMigrationRequest>(data, new JsonSerializerSettings());
        }
    }
}
