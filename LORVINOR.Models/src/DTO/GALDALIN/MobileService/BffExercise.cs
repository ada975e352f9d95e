/*
 * Describes the JSON shape of one exercise for Newtonsoft.Json. Each member maps to the camel-case
 * key named on it, and none is required. Null values are left out when the object is written, and
 * a JSON null leaves the property untouched when it is read.
 */
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// One exercise of the exercise library (IMobileService.GetExerciseByIdAsync; no file held it).
    /// </summary>
    public partial class BffExercise
    {
        [Newtonsoft.Json.JsonProperty("galdalinExerciseId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinExerciseId { get; set; }

        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// Tips, like BodyParts, is null rather than empty when the key is missing.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("tips", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<string> Tips { get; set; }

        /// <summary>
        /// Media is a nested object and is likewise null when the key is absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("media", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Media Media { get; set; }

        /// <summary>
        /// Equipment and ExperienceLevel are nullable, so a missing key reads as null rather than
        /// as the enum's first value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("equipment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Equipment? Equipment { get; set; }

        [Newtonsoft.Json.JsonProperty("experienceLevel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ExperienceLevel? ExperienceLevel { get; set; }

        [Newtonsoft.Json.JsonProperty("bodyParts", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<BodyPart> BodyParts { get; set; }
    }
}
