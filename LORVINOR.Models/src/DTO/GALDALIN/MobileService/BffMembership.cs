/*
 * Maps one membership entry of the user's JSON to properties for Newtonsoft.Json. Every key is
 * optional and nulls are skipped on write, so any member may read as null.
 */
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// One membership of the user (BffUserDetails.Memberships; no file held it).
    /// </summary>
    public partial class BffMembership
    {
        [Newtonsoft.Json.JsonProperty("galdalinMembershipId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinMembershipId { get; set; }

        [Newtonsoft.Json.JsonProperty("galdalinClubId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinClubId { get; set; }

        [Newtonsoft.Json.JsonProperty("abcBarcode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AbcBarcode { get; set; }

        [Newtonsoft.Json.JsonProperty("agreementNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AgreementNumber { get; set; }

        /// <summary>
        /// Null when the key is absent, which is distinct from every DigitalExperience value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("digitalExperience", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DigitalExperience? DigitalExperience { get; set; }

        /// <summary>
        /// ValidatedMembership and IsActive are three-valued: true, false, or null when the answer
        /// omits the key. A test with == true therefore treats a missing value the same as false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("validatedMembership", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ValidatedMembership { get; set; }

        [Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsActive { get; set; }
    }
}
