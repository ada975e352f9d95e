using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class HolidayHourDate
    {
        private DateTime? _date;
        private string? _action;
        private string? _status;
        private string? _opens;
        private string? _closes;

        private IDictionary<string, object> _additionalProperties;


        [JsonProperty("date", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateFormatConverter))]
        public DateTime? Date
        {
            get { return _date; }
            set { _date = value; }
        }

        [JsonProperty("action", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Action
        {
            get { return _action; }
            set { _action = value; }
        }

        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [JsonProperty("opens", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Opens
        {
            get { return _opens; }
            set { _opens = value; }
        }

        [JsonProperty("closes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Closes
        {
            get { return _closes; }
            set { _closes = value; }
        }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

    }
}
