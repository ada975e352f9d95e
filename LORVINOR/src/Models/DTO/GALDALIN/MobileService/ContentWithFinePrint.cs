using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ContentWithFinePrint
    {
        private string? _language;
        private string? _announcement;
        private bool? _showDaypass;
        private string? _displayHours;
        private Announcement? _announcements;
        private OfferFinePrint? _offerFinePrint;
        private ObservableCollection<ClubHolidayHour> _holidayHours;

        private IDictionary<string, object> _additionalProperties;


        [JsonProperty("language", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Language
        {
            get { return _language; }
            set { _language = value; }
        }

        [JsonProperty("announcement", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Announcement
        {
            get { return _announcement; }
            set { _announcement = value; }
        }

        [JsonProperty("showDaypass", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowDaypass
        {
            get { return _showDaypass; }
            set { _showDaypass = value; }
        }

        [JsonProperty("displayHours", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? DisplayHours
        {
            get { return _displayHours; }
            set { _displayHours = value; }
        }

        [JsonProperty("announcements", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Announcement? Announcements
        {
            get { return _announcements; }
            set { _announcements = value; }
        }

        [JsonProperty("offerFinePrint", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OfferFinePrint? OfferFinePrint
        {
            get { return _offerFinePrint; }
            set { _offerFinePrint = value; }
        }

        [JsonProperty("holidayHours", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<ClubHolidayHour> HolidayHours
        {
            get { return _holidayHours; }
            set { _holidayHours = value; }
        }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

    }
}
