
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BeanFactory
    {
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static BeanFactory FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BeanFactory>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
