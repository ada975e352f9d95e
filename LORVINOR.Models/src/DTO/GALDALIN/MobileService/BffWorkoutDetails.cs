using Newtonsoft.Json;
using LORVINOR.Utilities;
using System.Collections.ObjectModel;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffWorkoutDetails
    {
        [JsonConverter(typeof(DefaultEnumConverter))]
        [JsonProperty("bodyArea", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BodyArea? BodyArea { get; set; }

        [JsonProperty("bodyParts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(DefaultEnumConverter))]
        public ObservableCollection<BodyPart> BodyParts { get; set; }

        [JsonProperty("category", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<string> Category { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [JsonProperty("durationInSeconds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? DurationInSeconds { get; set; }

        [JsonProperty("equipment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(DefaultEnumConverter))]
        public ObservableCollection<Equipment> Equipment { get; set; }

        [JsonProperty("exerciseDurationInSeconds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ExerciseDurationInSeconds { get; set; }

        [JsonConverter(typeof(DefaultEnumConverter))]
        [JsonProperty("experienceLevel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ExperienceLevel? ExperienceLevel { get; set; }

        [JsonProperty("featured", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Featured { get; set; }

        [JsonProperty("fitnessGoals", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(DefaultEnumConverter))]
        public ObservableCollection<FitnessGoal> FitnessGoals { get; set; }

        [JsonConverter(typeof(DefaultEnumConverter))]
        [JsonProperty("format", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Format? Format { get; set; }

        [JsonProperty("media", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Media Media { get; set; }

        [JsonProperty("met", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Met { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("galdalinWorkoutId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinWorkoutId { get; set; }

        [JsonProperty("potentialCaloriesBurned", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? PotentialCaloriesBurned { get; set; }

        [JsonProperty("restDurationInSeconds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? RestDurationInSeconds { get; set; }

        [JsonProperty("sets", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<BffSet> Sets { get; set; }

        [JsonProperty("visibility", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Visibility Visibility { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        public static BffWorkoutDetails FromJson(string data) => JsonConvert.DeserializeObject<BffWorkoutDetails>(data, new JsonSerializerSettings());
    }
}
