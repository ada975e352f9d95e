
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class ApplicationContext
    {
        [JsonProperty("applicationName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ApplicationName { get; set; }

        [JsonProperty("autowireCapableBeanFactory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AutowireCapableBeanFactory AutowireCapableBeanFactory { get; set; }

        [JsonProperty("beanDefinitionCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? BeanDefinitionCount { get; set; }

        [JsonProperty("beanDefinitionNames", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<string> BeanDefinitionNames { get; set; }

        [JsonProperty("classLoader", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ClassLoader ClassLoader { get; set; }

        [JsonProperty("displayName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName { get; set; }

        [JsonProperty("environment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Environment Environment { get; set; }

        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("parent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ApplicationContext Parent { get; set; }

        [JsonProperty("parentBeanFactory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BeanFactory ParentBeanFactory { get; set; }

        [JsonProperty("startupDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? StartupDate { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static ApplicationContext FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ApplicationContext>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
