/*
 * Maps the workouts view answer for Newtonsoft.Json. The four members are independent optional
 * keys, and nothing here ties the collections or content groups to entries in Routines, so any
 * list may be null.
 */
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The workouts view: routines, the collections and content groups that name them, and the featured routine (IMobileService.GetWorkoutsViewAsync; no file held it).
    /// </summary>
    public partial class BffWorkoutsResponse
    {
        [Newtonsoft.Json.JsonProperty("routines", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<BffRoutine> Routines { get; set; }

        [Newtonsoft.Json.JsonProperty("collections", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<BffWorkoutCollection> Collections { get; set; }

        [Newtonsoft.Json.JsonProperty("contentGroups", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<BffWorkoutContentGroup> ContentGroups { get; set; }

        /// <summary>
        /// Null when the key is absent; reading its id or action text without a check then throws a
        /// NullReferenceException.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("featuredRoutine", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BffFeaturedRoutine FeaturedRoutine { get; set; }
    }
}
