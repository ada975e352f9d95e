using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ClubHolidayHour
    {
        private int? _order;
        private string? _holidayName;
        private string? _line1;
        private string? _line2;
        private string? _line3;
        private ObservableCollection<HolidayHourDate>? _dates;

        private IDictionary<string, object> _additionalProperties;


        [JsonProperty("order", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Order
        {
            get { return _order; }
            set { _order = value; }
        }

        [JsonProperty("holidayName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? HolidayName
        {
            get { return _holidayName; }
            set { _holidayName = value; }
        }

        [JsonProperty("line1", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Line1
        {
            get { return _line1; }
            set { _line1 = value; }
        }
        

        [JsonProperty("line2", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Line2
        {
            get { return _line2; }
            set { _line2 = value; }
        }


        [JsonProperty("line3", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Line3
        {
            get { return _line3; }
            set { _line3 = value; }
        }


        [JsonProperty("dates", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<HolidayHourDate>? Dates
        {
            get { return _dates; }
            set { _dates = value; }
        }


        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

    }
}
