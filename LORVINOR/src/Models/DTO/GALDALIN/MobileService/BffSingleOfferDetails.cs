namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using System = global::System;
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffSingleOfferDetails
    {
        private string? _plan;
        private global::LORVINOR.Models.DTO.GALDALIN.MobileService.PlanCategory? _category;
        private int? _durationInMonths;
        private string? _joinURL;
        private string? _originalJoinURL;
        private string? _galdalinJoinURL;
        private string? _campaignImageUrl;
        private string? _galdalinCampaignId;
        private int? _freeMonths;
        private bool? _mandatory;
        private System.Nullable<bool> _onlineCancelDisplay;
        private global::LORVINOR.Models.DTO.GALDALIN.MobileService.OfferHeaderLabel? _headerLabel;
        private System.Nullable<System.DateTime> _firstDueDate;
        private System.Nullable<System.DateTime> _membershipExpirationDate;
        private System.Nullable<System.DateTime> _firstMonthlyBillingDate;
        private System.Nullable<System.DateTime> _firstAnnualBillingDate;
        private global::LORVINOR.Models.DTO.GALDALIN.MobileService.DigitalExperience? _digitalExperience;
        private string? _finePrint;
        private global::LORVINOR.Models.DTO.GALDALIN.MobileService.FinePrintDetails? _finePrintDetails;

        private System.Collections.Generic.IDictionary<string, object>? _additionalProperties;

        [Newtonsoft.Json.JsonProperty("plan", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string? Plan
        {
            get { return _plan; }
            set { _plan = value; }
        }

        [Newtonsoft.Json.JsonProperty("category", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(global::LORVINOR.Utilities.DefaultEnumConverter))]
        public global::LORVINOR.Models.DTO.GALDALIN.MobileService.PlanCategory? Category
        {
            get { return _category; }
            set { _category = value; }
        }

        [Newtonsoft.Json.JsonProperty("durationInMonths", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public int? DurationInMonths
        {
            get { return _durationInMonths; }
            set { _durationInMonths = value; }
        }

        [Newtonsoft.Json.JsonProperty("joinURL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string? JoinURL
        {
            get { return _joinURL; }
            set { _joinURL = value; }
        }

        [Newtonsoft.Json.JsonProperty("originalJoinURL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string? OriginalJoinURL
        {
            get { return _originalJoinURL; }
            set { _originalJoinURL = value; }
        }

        [Newtonsoft.Json.JsonProperty("galdalinJoinURL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string? GaldalinJoinURL
        {
            get { return _galdalinJoinURL; }
            set { _galdalinJoinURL = value; }
        }

        [Newtonsoft.Json.JsonProperty("campaignImageUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string? CampaignImageUrl
        {
            get { return _campaignImageUrl; }
            set { _campaignImageUrl = value; }
        }

        [Newtonsoft.Json.JsonProperty("galdalinCampaignId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string? GaldalinCampaignId
        {
            get { return _galdalinCampaignId; }
            set { _galdalinCampaignId = value; }
        }

        [Newtonsoft.Json.JsonProperty("freeMonths", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public int? FreeMonths
        {
            get { return _freeMonths; }
            set { _freeMonths = value; }
        }

        [Newtonsoft.Json.JsonProperty("mandatory", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public bool? Mandatory
        {
            get { return _mandatory; }
            set { _mandatory = value; }
        }

        [Newtonsoft.Json.JsonProperty("onlineCancelDisplay", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public bool? OnlineCancelDisplay
        {
            get { return _onlineCancelDisplay; }
            set { _onlineCancelDisplay = value; }
        }

        [Newtonsoft.Json.JsonProperty("headerLabel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(global::LORVINOR.Utilities.DefaultEnumConverter))]
        public global::LORVINOR.Models.DTO.GALDALIN.MobileService.OfferHeaderLabel? HeaderLabel
        {
            get { return _headerLabel; }
            set { _headerLabel = value; }
        }

        [Newtonsoft.Json.JsonProperty("firstDueDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(global::LORVINOR.Models.DTO.GALDALIN.MobileService.DateFormatConverter))]
        public System.Nullable<System.DateTime> FirstDueDate
        {
            get { return _firstDueDate; }
            set { _firstDueDate = value; }
        }

        [Newtonsoft.Json.JsonProperty("membershipExpirationDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(global::LORVINOR.Models.DTO.GALDALIN.MobileService.DateFormatConverter))]
        public System.Nullable<System.DateTime> MembershipExpirationDate
        {
            get { return _membershipExpirationDate; }
            set { _membershipExpirationDate = value; }
        }

        [Newtonsoft.Json.JsonProperty("firstMonthlyBillingDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(global::LORVINOR.Models.DTO.GALDALIN.MobileService.DateFormatConverter))]
        public System.Nullable<System.DateTime> FirstMonthlyBillingDate
        {
            get { return _firstMonthlyBillingDate; }
            set { _firstMonthlyBillingDate = value; }
        }

        [Newtonsoft.Json.JsonProperty("firstAnnualBillingDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(global::LORVINOR.Models.DTO.GALDALIN.MobileService.DateFormatConverter))]
        public System.Nullable<System.DateTime> FirstAnnualBillingDate
        {
            get { return _firstAnnualBillingDate; }
            set { _firstAnnualBillingDate = value; }
        }

        [Newtonsoft.Json.JsonProperty("digitalExperience", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(global::LORVINOR.Utilities.DefaultEnumConverter))]
        public global::LORVINOR.Models.DTO.GALDALIN.MobileService.DigitalExperience? DigitalExperience
        {
            get { return _digitalExperience; }
            set { _digitalExperience = value; }
        }

        [Newtonsoft.Json.JsonProperty("finePrint", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string? FinePrint
        {
            get { return _finePrint; }
            set { _finePrint = value; }
        }

        [Newtonsoft.Json.JsonProperty("finePrintDetails", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public global::LORVINOR.Models.DTO.GALDALIN.MobileService.FinePrintDetails? FinePrintDetails
        {
            get { return _finePrintDetails; }
            set { _finePrintDetails = value; }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }

}
