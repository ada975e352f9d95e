using Newtonsoft.Json;
using System;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;


    /// <summary>
    /// Request body to update a users email subscription preferences.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class AbstractBffSubscription 
    {
        /// <summary>
        /// Convert to json string
        /// </summary>
        /// <returns></returns>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }

        /// <summary>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static AbstractBffSubscription FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AbstractBffSubscription>(data, new JsonSerializerSettings());
        }
    }
}
