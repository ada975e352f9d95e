using Newtonsoft.Json;
using LORVINOR.Utilities;
using System.Collections.Generic;

#pragma warning disable // Disable all warnings

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Extended details used by mobile app
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffExtendedClub : IBffClub
    {
        [JsonProperty("galdalinClubId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinClubId { get; set; }

        [JsonProperty("posClubId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PosClubId { get; set; }

        [JsonProperty("pfClubId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PfClubId { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Present club status
        /// </summary>
        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DefaultEnumConverter))]
        public ClubStatus? Status { get; set; }

        [JsonProperty("slug", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Slug { get; set; }

        [JsonProperty("posSystem", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DefaultEnumConverter))]
        public PosSystem? PosSystem { get; set; }

        [JsonProperty("franchiseGroup", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FranchiseGroup { get; set; }

        [JsonProperty("distance", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Distance { get; set; }

        [JsonProperty("telephone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Telephone { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Location Location { get; set; }

        [JsonProperty("content", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ContentWithFinePrint Content { get; set; }

        [JsonProperty("links", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ClubLinks Links { get; set; }

        [JsonProperty("timezone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Timezone { get; set; }

        [JsonProperty("amenities", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Amenities Amenities { get; set; }

        [JsonProperty("occupancyPercentage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? OccupancyPercentage { get; set; }

        [JsonProperty("hours", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Hours Hours { get; set; }

        [JsonProperty("eligibility", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ClubEligibility Eligibility { get; set; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get; set; }
    }
}

#pragma warning restore // Restore warnings
