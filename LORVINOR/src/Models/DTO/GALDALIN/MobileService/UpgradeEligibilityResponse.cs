using Newtonsoft.Json;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;



namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffMultipleOffer 
    {
        private string _galdalinClubId;
        private string _galdalinOfferId;
        private BffMultipleOfferDetails _details;
        private BffOfferFeeBffStandardFee _fees;
        private BffOfferContent _content;
        private BffOfferValidity _validity;
        private ObservableCollection<string> _amenities;
        private bool? _bestOffer;

        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// Gets or sets the galdalin club identifier.
        /// </summary>
        [JsonProperty("galdalinClubId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinClubId { get => _galdalinClubId; set => _galdalinClubId = value; }

        /// <summary>
        /// Gets or sets the galdalin offer identifier.
        /// </summary>
        [JsonProperty("galdalinOfferId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinOfferId { get => _galdalinOfferId; set => _galdalinOfferId = value; }

        /// <summary>
        /// Gets or sets the details.
        /// </summary>
        [JsonProperty("details", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BffMultipleOfferDetails Details { get => _details; set => _details = value; }

        /// <summary>
        /// Gets or sets the fees.
        /// </summary>
        [JsonProperty("fees", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BffOfferFeeBffStandardFee Fees { get => _fees; set => _fees = value; }

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        [JsonProperty("content", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BffOfferContent Content { get => _content; set => _content = value; }

        /// <summary>
        /// Gets or sets the validity.
        /// </summary>
        [JsonProperty("validity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BffOfferValidity Validity { get => _validity; set => _validity = value; }

        /// <summary>
        /// Gets or sets the amenities.
        /// </summary>
        [JsonProperty("amenities", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<string> Amenities { get => _amenities; set => _amenities = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the offer is best offer.
        /// </summary>
        [JsonProperty("bestOffer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? BestOffer { get => _bestOffer; set => _bestOffer = value; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get => _additionalProperties; set => _additionalProperties = value; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffMultipleOfferDetails 
    {
        private string _plan;
        private PlanCategory? _category;
        private int? _durationInMonths;
        private string _joinURL;
        private string _originalJoinURL;
        private string _galdalinJoinURL;
        private string _campaignImageUrl;
        private string _galdalinCampaignId;
        private int? _freeMonths;
        private bool? _mandatory;
        private bool? _onlineCancelDisplay;
        private OfferHeaderLabel? _headerLabel;
        private DateTime? _firstDueDate;
        private DateTime? _membershipExpirationDate;
        private DateTime? _firstMonthlyBillingDate;
        private DateTime? _firstAnnualBillingDate;
        private DigitalExperience? _digitalExperience;
        private int? _posPlanValidationHash;
        private string _clubAccess;

        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// Gets or sets the plan.
        /// </summary>
        [JsonProperty("plan", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Plan { get => _plan; set => _plan = value; }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        [JsonProperty("category", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DefaultEnumConverter))]
        public PlanCategory? Category { get => _category; set => _category = value; }

        /// <summary>
        /// Gets or sets the duration in months.
        /// </summary>
        [JsonProperty("durationInMonths", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? DurationInMonths { get => _durationInMonths; set => _durationInMonths = value; }

        /// <summary>
        /// Gets or sets the join url.
        /// </summary>
        [JsonProperty("joinURL", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string JoinURL { get => _joinURL; set => _joinURL = value; }

        /// <summary>
        /// Gets or sets the original join url.
        /// </summary>
        [JsonProperty("originalJoinURL", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OriginalJoinURL { get => _originalJoinURL; set => _originalJoinURL = value; }

        /// <summary>
        /// Gets or sets the galdalin join url.
        /// </summary>
        [JsonProperty("galdalinJoinURL", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinJoinURL { get => _galdalinJoinURL; set => _galdalinJoinURL = value; }

        /// <summary>
        /// Gets or sets the campaign image URL.
        /// </summary>
        [JsonProperty("campaignImageUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CampaignImageUrl { get => _campaignImageUrl; set => _campaignImageUrl = value; }

        /// <summary>
        /// Gets or sets the galdalin campaign identifier.
        /// </summary>
        [JsonProperty("galdalinCampaignId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinCampaignId { get => _galdalinCampaignId; set => _galdalinCampaignId = value; }

        /// <summary>
        /// Gets or sets the free months.
        /// </summary>
        [JsonProperty("freeMonths", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? FreeMonths { get => _freeMonths; set => _freeMonths = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the offer is mandatory.
        /// </summary>
        [JsonProperty("mandatory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Mandatory { get => _mandatory; set => _mandatory = value; }

        /// <summary>
        /// Gets or sets a value indicating whether to online cancel display.
        /// </summary>
        [JsonProperty("onlineCancelDisplay", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? OnlineCancelDisplay { get => _onlineCancelDisplay; set => _onlineCancelDisplay = value; }

        /// <summary>
        /// Gets or sets the header label.
        /// </summary>
        [JsonProperty("headerLabel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DefaultEnumConverter))]
        public OfferHeaderLabel? HeaderLabel { get => _headerLabel; set => _headerLabel = value; }

        /// <summary>
        /// Gets or sets the first due date.
        /// </summary>
        [JsonProperty("firstDueDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateFormatConverter))]
        public DateTime? FirstDueDate { get => _firstDueDate; set => _firstDueDate = value; }

        /// <summary>
        /// Gets or sets the membership expiration date.
        /// </summary>
        [JsonProperty("membershipExpirationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateFormatConverter))]
        public DateTime? MembershipExpirationDate { get => _membershipExpirationDate; set => _membershipExpirationDate = value; }

        /// <summary>
        /// Gets or sets the first monthly billing date.
        /// </summary>
        [JsonProperty("firstMonthlyBillingDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateFormatConverter))]
        public DateTime? FirstMonthlyBillingDate { get => _firstMonthlyBillingDate; set => _firstMonthlyBillingDate = value; }

        /// <summary>
        /// Gets or sets the first annual billing date.
        /// </summary>
        [JsonProperty("firstAnnualBillingDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateFormatConverter))]
        public DateTime? FirstAnnualBillingDate { get => _firstAnnualBillingDate; set => _firstAnnualBillingDate = value; }

        [JsonConverter(typeof(DefaultEnumConverter))]
        [JsonProperty("digitalExperience", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DigitalExperience? DigitalExperience { get => _digitalExperience; set => _digitalExperience = value; }

        /// <summary>
        /// Gets or sets the pos plan validation hash.
        /// </summary>
        [JsonProperty("posPlanValidationHash", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? PosPlanValidationHash { get => _posPlanValidationHash; set => _posPlanValidationHash = value; }

        /// <summary>
        /// Gets or sets the club access.
        /// </summary>
        [JsonProperty("clubAccess", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClubAccess { get => _clubAccess; set => _clubAccess = value; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get => _additionalProperties; set => _additionalProperties = value; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffOfferContent 
    {
        private string _title;

        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        [JsonProperty("title", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Title { get => _title; set => _title = value; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get => _additionalProperties; set => _additionalProperties = value; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffOfferValidity 
    {
        private DateTime? _endDate;
        private bool? _displayable;
        private bool? _deleted;

        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        [JsonProperty("endDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? EndDate { get => _endDate; set => _endDate = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the offer is displayable.
        /// </summary>
        [JsonProperty("displayable", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Displayable { get => _displayable; set => _displayable = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the offer is deleted.
        /// </summary>
        [JsonProperty("deleted", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Deleted { get => _deleted; set => _deleted = value; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get => _additionalProperties; set => _additionalProperties = value; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffOffers 
    {
        private ObservableCollection<BffMultipleOffer> _offers;
        private string _uniqueCode;

        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// Gets or sets the offers.
        /// </summary>
        [JsonProperty("offers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<BffMultipleOffer> Offers { get => _offers; set => _offers = value; }

        /// <summary>
        /// Gets or sets the unique code.
        /// </summary>
        [JsonProperty("uniqueCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UniqueCode { get => _uniqueCode; set => _uniqueCode = value; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get => _additionalProperties; set => _additionalProperties = value; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Reason 
    {
        private string _code;

        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        [JsonProperty("code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get => _code; set => _code = value; }

        [JsonProperty("message", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get => _additionalProperties; set => _additionalProperties = value; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class UpgradeEligibilityResponse 
    {
        private bool? _eligible;
        private Reason _reason;
        private ObservableCollection<string> _galdalinOfferIds;
        private ObservableCollection<BffSingleOffer> _offers;

        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// Gets or sets a value indicating whether the user is eligible for an upgrade.
        /// </summary>
        [JsonProperty("eligible", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Eligible { get => _eligible; set => _eligible = value; }

        /// <summary>
        /// Gets or sets the reason.
        /// </summary>
        [JsonProperty("reason", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Reason Reason { get => _reason; set => _reason = value; }

        /// <summary>
        /// Gets or sets the galdalin offer ids.
        /// </summary>
        [JsonProperty("galdalinOfferIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<string> GaldalinOfferIds { get => _galdalinOfferIds; set => _galdalinOfferIds = value; }

        /// <summary>
        /// Gets or sets the offers.
        /// </summary>
        [JsonProperty("offers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<BffSingleOffer> Offers { get => _offers; set => _offers = value; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get => _additionalProperties; set => _additionalProperties = value; }
    }
}
