/*
 * Maps one page of check-in history for Newtonsoft.Json: the home club, the page's check-ins and a
 * flag for further pages, each of them optional.
 */
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// One page of the member's check-ins (IMobileService.GetCheckinsAsync; no file held it).
    /// </summary>
    public partial class CheckInHistoryResponse
    {
        [Newtonsoft.Json.JsonProperty("homeClub", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HomeClub { get; set; }

        /// <summary>
        /// Null when the key is missing, which a test for true reads as no further page.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("hasNext", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? HasNext { get; set; }

        [Newtonsoft.Json.JsonProperty("checkins", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<ReportCheckin> Checkins { get; set; }
    }
}
