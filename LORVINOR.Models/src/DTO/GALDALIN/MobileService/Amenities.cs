using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Amenities list grouped by membership tier.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class Amenities 
    {
        /// <summary>
        /// Gets or sets the basic.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("basic", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObservableCollection<string> Basic { get; set; }

        /// <summary>
        /// Gets or sets the basicPlus.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("basicPlus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObservableCollection<string> BasicPlus { get; set; }

        /// <summary>
        /// Gets or sets the digital.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("digital", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObservableCollection<string> Digital { get; set; }

        /// <summary>
        /// Gets or sets the premium.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("premium", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObservableCollection<string> Premium { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }


        /// <summary>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Amenities FromJson(string data)
        {
            return JsonConvert.DeserializeObject<Amenities>(data, new JsonSerializerSettings());
        }
    }
}
