namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;

	using System = global::System;
	using System.Collections.Generic;
	using System.Collections;
	using System.Collections.ObjectModel;

    #pragma warning disable // Disable all warnings

    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class CheckinHistoryReportRequest 
    {
        private string _name;
        private string _agreementNumber;
        private string _homeClub;
        private string _addressLine;
        private string _city;
        private string _state;
        private string _postalCode;
        private System.Nullable<System.DateTime> _dateFrom;
        private System.Nullable<System.DateTime> _dateTo;
        private string _galdalinMembershipId;
        private System.Collections.ObjectModel.ObservableCollection<ReportCheckin> _checkins;
        private System.Nullable<bool> _addressAvailable;
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;


        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._name))
                    return string.Empty;
                return this._name;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._name = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("agreementNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AgreementNumber
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._agreementNumber))
                    return string.Empty;
                return this._agreementNumber;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._agreementNumber = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("homeClub", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HomeClub
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._homeClub))
                    return string.Empty;
                return this._homeClub;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._homeClub = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("addressLine", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AddressLine
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._addressLine))
                    return string.Empty;
                return this._addressLine;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._addressLine = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("city", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string City
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._city))
                    return string.Empty;
                return this._city;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._city = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("state", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string State
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._state))
                    return string.Empty;
                return this._state;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._state = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("postalCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PostalCode
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._postalCode))
                    return string.Empty;
                return this._postalCode;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._postalCode = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("dateFrom", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(DateFormatConverter))]
        public System.Nullable<System.DateTime> DateFrom
        {
            get
            {
                if (this._dateFrom == System.DateTime.MinValue)
                    return null;
                return this._dateFrom;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value == null)
                    return;
                this._dateFrom = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("dateTo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(DateFormatConverter))]
        public System.Nullable<System.DateTime> DateTo
        {
            get
            {
                if (this._dateTo == System.DateTime.MinValue)
                    return null;
                return this._dateTo;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value == null)
                    return;
                this._dateTo = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("galdalinMembershipId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinMembershipId
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._galdalinMembershipId))
                    return string.Empty;
                return this._galdalinMembershipId;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._galdalinMembershipId = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("checkins", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<ReportCheckin> Checkins
        {
            get
            {
                if (this._checkins == null)
                    this._checkins = new System.Collections.ObjectModel.ObservableCollection<ReportCheckin>();
                return this._checkins;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value == null)
                    return;
                this._checkins = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("addressAvailable", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> AddressAvailable
        {
            get
            {
                return this._addressAvailable;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value == null)
                    return;
                this._addressAvailable = value;
            }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _additionalProperties = value;
            }
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ReportCheckin
    {
        private System.Nullable<System.DateTime> _dateTime;
        private string _clubName;
        private string _date;
        private string _time;
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;


        [Newtonsoft.Json.JsonProperty("dateTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> DateTime
        {
            get
            {
                if (this._dateTime == System.DateTime.MinValue)
                    return null;
                return this._dateTime;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value == null)
                    return;
                this._dateTime = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("clubName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ClubName
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._clubName))
                    return string.Empty;
                return this._clubName;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._clubName = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("date", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Date
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._date))
                    return string.Empty;
                return this._date;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._date = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("time", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Time
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._time))
                    return string.Empty;
                return this._time;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._time = value;
            }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _additionalProperties = value;
            }
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class APIError
    {
        private string _message;
        private string _code;
        private string _resourceIdentifier;
        private string _correlationId;
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;


        [Newtonsoft.Json.JsonProperty("message", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Message
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._message))
                    return string.Empty;
                return this._message;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._message = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("code", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Code
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._code))
                    return string.Empty;
                return this._code;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._code = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("resourceIdentifier", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ResourceIdentifier
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._resourceIdentifier))
                    return string.Empty;
                return this._resourceIdentifier;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._resourceIdentifier = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("correlationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CorrelationId
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._correlationId))
                    return string.Empty;
                return this._correlationId;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._correlationId = value;
            }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _additionalProperties = value;
            }
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ErrorResponse
    {
        private System.Collections.ObjectModel.ObservableCollection<APIError> _errors;
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;


        [Newtonsoft.Json.JsonProperty("errors", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<APIError> Errors
        {
            get
            {
                if (this._errors == null)
                    this._errors = new System.Collections.ObjectModel.ObservableCollection<APIError>();
                return this._errors;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value == null)
                    return;
                this._errors = value;
            }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _additionalProperties = value;
            }
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffPosUserCreateRequest
    {
        private string _galdalinClubId;
        private string _lastName;
        private string _firstName;
        private string _email;
        private PosGender _gender;
        private System.DateTime _dateOfBirth;
        private string _phoneNumber;
        private Address _address;
        private string _ine;
        private string _curp;
        private System.Nullable<bool> _emailOptIn;
        private System.Nullable<bool> _smsOptIn;
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;


        [Newtonsoft.Json.JsonProperty("galdalinClubId", Required = Newtonsoft.Json.Required.Always)]
        public string GaldalinClubId
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._galdalinClubId))
                    return string.Empty;
                return this._galdalinClubId;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._galdalinClubId = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("lastName", Required = Newtonsoft.Json.Required.Always)]
        public string LastName
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._lastName))
                    return string.Empty;
                return this._lastName;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._lastName = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("firstName", Required = Newtonsoft.Json.Required.Always)]
        public string FirstName
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._firstName))
                    return string.Empty;
                return this._firstName;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._firstName = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("email", Required = Newtonsoft.Json.Required.Always)]
        public string Email
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._email))
                    return string.Empty;
                return this._email;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._email = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("gender", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public PosGender Gender
        {
            get
            {
                return this._gender;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._gender = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("dateOfBirth", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(DateFormatConverter))]
        public System.DateTime DateOfBirth
        {
            get
            {
                if (this._dateOfBirth == System.DateTime.MinValue)
                    throw new System.NullReferenceException("'dateOfBirth' not set.");
                return this._dateOfBirth;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._dateOfBirth = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("phoneNumber", Required = Newtonsoft.Json.Required.Always)]
        public string PhoneNumber
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._phoneNumber))
                    return string.Empty;
                return this._phoneNumber;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._phoneNumber = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("address", Required = Newtonsoft.Json.Required.Always)]
        public Address Address
        {
            get
            {
                if (this._address == null)
                    this._address = new Address();
                return this._address;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value == null)
                    return;
                this._address = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("ine", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ine
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._ine))
                    return string.Empty;
                return this._ine;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._ine = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("curp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Curp
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._curp))
                    return string.Empty;
                return this._curp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._curp = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("emailOptIn", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> EmailOptIn
        {
            get
            {
                return this._emailOptIn;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value == null)
                    return;
                this._emailOptIn = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("smsOptIn", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> SmsOptIn
        {
            get
            {
                return this._smsOptIn;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value == null)
                    return;
                this._smsOptIn = value;
            }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _additionalProperties = value;
            }
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffPosUserCreateResponse
    {
        private string _posUserId;
        private string _accessToken;
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;


        [Newtonsoft.Json.JsonProperty("posUserId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PosUserId
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._posUserId))
                    return string.Empty;
                return this._posUserId;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._posUserId = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("accessToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AccessToken
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._accessToken))
                    return string.Empty;
                return this._accessToken;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._accessToken = value;
            }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _additionalProperties = value;
            }
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffUpgradableOffersListRequest
    {
        private System.Collections.ObjectModel.ObservableCollection<string> _offerIds;
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;


        [Newtonsoft.Json.JsonProperty("offerIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<string> OfferIds
        {
            get
            {
                if (this._offerIds == null)
                    this._offerIds = new System.Collections.ObjectModel.ObservableCollection<string>();
                return this._offerIds;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value == null)
                    return;
                this._offerIds = value;
            }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _additionalProperties = value;
            }
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Amount
    {
        private string _amount;
        private string _currencyUnit;
        private string _tax;
        private string _total;
        private string _displayStrikeThroughAmount;
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;


        [Newtonsoft.Json.JsonProperty("amount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Amount1
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._amount))
                    return string.Empty;
                return this._amount;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._amount = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("currencyUnit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CurrencyUnit
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._currencyUnit))
                    return string.Empty;
                return this._currencyUnit;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._currencyUnit = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("tax", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Tax
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._tax))
                    return string.Empty;
                return this._tax;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._tax = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("total", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Total
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._total))
                    return string.Empty;
                return this._total;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._total = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("displayStrikeThroughAmount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DisplayStrikeThroughAmount
        {
            get
            {
                if (System.String.IsNullOrEmpty(this._displayStrikeThroughAmount))
                    return string.Empty;
                return this._displayStrikeThroughAmount;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (System.String.IsNullOrEmpty(value))
                    return;
                this._displayStrikeThroughAmount = value;
            }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _additionalProperties = value;
            }
        }

    }
}

#pragma warning restore  // Enable all warnings
