using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace LORVINOR.Models.DTO.GALDALIN
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.27.0 (Newtonsoft.Json v10.0.0.0)")]
    public class ErrorResponse
    {
        [JsonProperty("errors", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<APIError> Errors { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static ErrorResponse FromJson(string data)
        {
            return JsonConvert.DeserializeObject<ErrorResponse>(data);
        }
    }
}
