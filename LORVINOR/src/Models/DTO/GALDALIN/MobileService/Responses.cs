namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    using System = global::System;
    
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Media {
        
        private System.Collections.ObjectModel.ObservableCollection<Item> _images;
        
        private System.Collections.ObjectModel.ObservableCollection<Item> _video;
        
        private System.Collections.ObjectModel.ObservableCollection<Icon> _icons;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("images", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<Item> Images {
            get { return _images; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _images = value; }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("video", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<Item> Video {
            get { return _video; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _video = value; }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("icons", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<Icon> Icons {
            get { return _icons; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _icons = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Media() {
        }
    }
    
    [JsonInheritance("HK", typeof(HealthKitIntegration))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    [Newtonsoft.Json.JsonConverter(typeof(JsonInheritanceConverter), "datasourceType")]
    public class AbstractExternalIntegration {
        
        private AbstractExternalPayload _syncPayload;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("syncPayload", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public AbstractExternalPayload SyncPayload {
            get { return _syncPayload; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _syncPayload = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AbstractExternalIntegration() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class AbstractExternalPayload {
        
        private System.Nullable<ExternalPayloadType> _type;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("type", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public System.Nullable<ExternalPayloadType> Type {
            get { return _type; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _type = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AbstractExternalPayload() {
        }
    }
    
    public partial class HealthKitIntegration : AbstractExternalIntegration {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HealthKitIntegration() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class SyncResponseObject {
        
        private object _response;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("response", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public object Response {
            get { return _response; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _response = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyncResponseObject() {
        }
    }
    
    /// <summary>
    /// A class to request a GALDALIN Digital Guest Waiver
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class DigitalGuestWaiverRequest {
        
        private string _firstName;
        
        private string _lastName;
        
        private string _galdalinClubId;
        
        private System.Nullable<System.DateTime> _birthDate;
        
        private string _email;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        /// <summary>
        /// the first name of the waiver signee
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("firstName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FirstName {
            get { return _firstName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _firstName = value; }
        }
        
        /// <summary>
        /// the last name of the waiver signee
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("lastName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LastName {
            get { return _lastName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _lastName = value; }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("galdalinClubId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinClubId {
            get { return _galdalinClubId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _galdalinClubId = value; }
        }
        
        /// <summary>
        /// The birthdate of the waiver signee
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(DateFormatConverter))]
        [Newtonsoft.Json.JsonPropertyAttribute("birthDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> BirthDate {
            get { return _birthDate; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _birthDate = value; }
        }
        
        /// <summary>
        /// The email of the waiver signee
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("email", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Email {
            get { return _email; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _email = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DigitalGuestWaiverRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class DraftDeeplink {
        
        private string _data;
        
        private System.Nullable<UrlCategory> _category;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("data", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Data {
            get { return _data; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _data = value; }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("category", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public System.Nullable<UrlCategory> Category {
            get { return _category; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _category = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DraftDeeplink() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ConvertedDeeplink {
        
        private string _url;
        
        private System.Nullable<UrlActionType> _type;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("url", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Url {
            get { return _url; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _url = value; }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("type", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public System.Nullable<UrlActionType> Type {
            get { return _type; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _type = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConvertedDeeplink() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ClaimDayPassRequest {
        
        private string _galdalinClubId;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("galdalinClubId", Required=Newtonsoft.Json.Required.Always)]
        public string GaldalinClubId {
            get { return _galdalinClubId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _galdalinClubId = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClaimDayPassRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ClaimDayPassResponse {
        
        private string _galdalinProspectId;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("galdalinProspectId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinProspectId {
            get { return _galdalinProspectId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _galdalinProspectId = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClaimDayPassResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffAccountCreateRequest {
        
        private BffCreateAccountDetails _accountDetails;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("accountDetails", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public BffCreateAccountDetails AccountDetails {
            get { return _accountDetails; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _accountDetails = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BffAccountCreateRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffCreateAccountAddress {
        
        private string _state;
        
        private string _country;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("state", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string State {
            get { return _state; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _state = value; }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("country", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Country {
            get { return _country; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _country = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BffCreateAccountAddress() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffCreateAccountContactInformation {
        
        private BffCreateAccountAddress _streetAddress;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("streetAddress", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public BffCreateAccountAddress StreetAddress {
            get { return _streetAddress; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _streetAddress = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BffCreateAccountContactInformation() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffCreateAccountDetails {
        
        private string _email;
        
        private string _password;
        
        private BffCreateAccountPersonalInformation _personalInformation;
        
        private BffCreateAccountContactInformation _contactInformation;
        
        private Personalization _personalization;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("email", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Email {
            get { return _email; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _email = value; }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("password", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Password {
            get { return _password; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _password = value; }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("personalInformation", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public BffCreateAccountPersonalInformation PersonalInformation {
            get { return _personalInformation; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _personalInformation = value; }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("contactInformation", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public BffCreateAccountContactInformation ContactInformation {
            get { return _contactInformation; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _contactInformation = value; }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("personalization", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public Personalization Personalization {
            get { return _personalization; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _personalization = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BffCreateAccountDetails() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffCreateAccountPersonalInformation {
        
        private string _givenName;
        
        private string _familyName;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("givenName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GivenName {
            get { return _givenName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _givenName = value; }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("familyName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FamilyName {
            get { return _familyName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _familyName = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BffCreateAccountPersonalInformation() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffAccountCreatedResponse {
        
        private string _id;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id {
            get { return _id; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _id = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BffAccountCreatedResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class GALDALINEventEnrollment {
        
        private string _abcEventId;
        
        private string _galdalinMembershipId;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("abcEventId", Required=Newtonsoft.Json.Required.Always)]
        public string AbcEventId {
            get { return _abcEventId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _abcEventId = value; }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("galdalinMembershipId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinMembershipId {
            get { return _galdalinMembershipId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _galdalinMembershipId = value; }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GALDALINEventEnrollment() {
        }
    }
}
