using Newtonsoft.Json;


namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffStepBasic
    {
        [JsonProperty("exerciseDurationInSeconds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ExerciseDurationInSeconds { get; set; }

        [JsonProperty("media", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Media Media { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("galdalinExerciseId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinExerciseId { get; set; }

        [JsonProperty("restDurationInSeconds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? RestDurationInSeconds { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        public static BffStepBasic FromJson(string data) => JsonConvert.DeserializeObject<BffStepBasic>(data, new JsonSerializerSettings());
    }
}
