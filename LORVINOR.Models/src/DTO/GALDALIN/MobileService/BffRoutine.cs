namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Xamarin.Forms;
    using Newtonsoft.Json;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Collections.ObjectModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffRoutine
    {
        [Newtonsoft.Json.JsonPropertyAttribute("bodyArea", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public BodyArea? BodyArea { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("bodyParts", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include, ItemConverterType = typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public System.Collections.ObjectModel.ObservableCollection<BodyPart> BodyParts { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("category", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<string> Category { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("contentType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<string> ContentType { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Description { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("durationInSeconds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public int? DurationInSeconds { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("equipment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include, ItemConverterType = typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public System.Collections.ObjectModel.ObservableCollection<Equipment> Equipment { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("exerciseDurationInSeconds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public int? ExerciseDurationInSeconds { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("experienceLevel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public ExperienceLevel? ExperienceLevel { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("featured", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public bool? Featured { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("fitnessGoals", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include, ItemConverterType = typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public System.Collections.ObjectModel.ObservableCollection<FitnessGoal> FitnessGoals { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("format", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public Format? Format { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("media", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public Media Media { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("met", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public double? Met { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Name { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("galdalinWorkoutId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string GaldalinWorkoutId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("potentialCaloriesBurned", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public int? PotentialCaloriesBurned { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("restDurationInSeconds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public int? RestDurationInSeconds { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("sets", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<BffSet> Sets { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("trainers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<string> Trainers { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("visibility", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public Visibility Visibility { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("workoutExperiences", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include, ItemConverterType = typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public System.Collections.ObjectModel.ObservableCollection<WorkoutExperience> WorkoutExperiences { get; set; }
        
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static BffRoutine FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffRoutine>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    
    }
    
}
