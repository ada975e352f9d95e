/*
 * Describes a geocoding reply for Newtonsoft.Json as a list of features. Each feature has a place
 * name, short text, center coordinates, a list of place types and context entries made of id and
 * text pairs. Place types are read through SafeEnumListConverter instead of the default enum
 * handling. A key the JSON lacks leaves its property null, and NullValueHandling.Ignore omits null
 * properties when the object is written back out.
 */
using Newtonsoft.Json;
using LORVINOR.Utilities;
using System.Collections.Generic;

namespace LORVINOR.Models
{
    public class GeoCodingContext
    {
        private string id;

        private string text;

        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Id { get; set; }

        [JsonProperty("text", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Text { get; set; }
    }
    public class GeoCodingLocationResponse
    {
        #region Private Memmber Variables

        private string placeName;
        private string text;
        private double[] center;
        private List<GeoCodingPlaceType> placeType;
        private GeoCodingContext[] context;

        #endregion

        #region Public Properties

        [JsonProperty("place_name", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string PlaceName { get; set; }

        [JsonProperty("text", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Text { get; set; }

        /// <summary>
        /// The values are taken as the JSON array holds them, and nothing here checks their length
        /// or order.
        /// </summary>
        [JsonProperty("center", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double[] Center { get; set; }

        /// <summary>
        /// Json.NET passes GeoCodingPlaceType.place to the SafeEnumListConverter constructor, and
        /// that converter turns the place_type array into the list.
        /// </summary>
        [JsonProperty("place_type", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(SafeEnumListConverter<GeoCodingPlaceType>), GeoCodingPlaceType.place)]
        public List<GeoCodingPlaceType> PlaceType { get; set; }

        /// <summary>
        /// Each context entry carries its own id and text, and the array is null when the key is
        /// absent.
        /// </summary>
        [JsonProperty("context", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public GeoCodingContext[] Context { get; set; }

        #endregion
    }

    public class GeoCodingResponse
    {
        #region Private Memmber Variables

        private List<GeoCodingLocationResponse> features;
        #endregion

        #region Public Properties

        /// <summary>
        /// A missing features key leaves this property null, not an empty list.
        /// </summary>
        [JsonProperty("features", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public List<GeoCodingLocationResponse> Features { get; set; }

        #endregion

    }
}
