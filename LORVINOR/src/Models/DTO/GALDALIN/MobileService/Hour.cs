using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Hour
    {
        private int? _dayOfWeek;
        private string? _opens;
        private string? _closes;
        private string? _status;

        private IDictionary<string, object> _additionalProperties;


        [JsonProperty("dayOfWeek", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? DayOfWeek
        {
            get { return _dayOfWeek; }
            set { _dayOfWeek = value; }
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

        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

    }
}
