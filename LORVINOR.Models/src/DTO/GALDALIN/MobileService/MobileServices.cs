namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum ActivityType
    {
                [System.Runtime.Serialization.EnumMember(Value = @"SPORT")]
        SPORT = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"ROUTINE")]
        ROUTINE = 1,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum BffAppleSubscriptionVendorType
    {
                [System.Runtime.Serialization.EnumMember(Value = @"APPLE")]
        APPLE = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"GOOGLE")]
        GOOGLE = 1,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum BffDigitalMembershipCreatedResponseMemberStatus
    {
                [System.Runtime.Serialization.EnumMember(Value = @"ACTIVE")]
        ACTIVE = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"NO_MEMBERSHIPS")]
        NO_MEMBERSHIPS = 1,
        
                [System.Runtime.Serialization.EnumMember(Value = @"EXPIRED_MEMBERSHIPS")]
        EXPIRED_MEMBERSHIPS = 2,
        
                [System.Runtime.Serialization.EnumMember(Value = @"PERSONAL_INFO_REQUIRED")]
        PERSONAL_INFO_REQUIRED = 3,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum BffDigitalMembershipCreatedResponseSubscriptionStatus
    {
                [System.Runtime.Serialization.EnumMember(Value = @"ACTIVE")]
        ACTIVE = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"TRIAL")]
        TRIAL = 1,
        
                [System.Runtime.Serialization.EnumMember(Value = @"CANCELED")]
        CANCELED = 2,
        
                [System.Runtime.Serialization.EnumMember(Value = @"EXPIRED")]
        EXPIRED = 3,
        
                [System.Runtime.Serialization.EnumMember(Value = @"PENDING_PAYMENT")]
        PENDING_PAYMENT = 4,
        
                [System.Runtime.Serialization.EnumMember(Value = @"GRACE_PERIOD")]
        GRACE_PERIOD = 5,

        StatusPending = PENDING_PAYMENT,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum BffGoogleSubscriptionVendorType
    {
                [System.Runtime.Serialization.EnumMember(Value = @"APPLE")]
        APPLE = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"GOOGLE")]
        GOOGLE = 1,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum BffUserDetailsMemberStatus
    {
                [System.Runtime.Serialization.EnumMember(Value = @"ACTIVE")]
        ACTIVE = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"NO_MEMBERSHIPS")]
        NO_MEMBERSHIPS = 1,
        
                [System.Runtime.Serialization.EnumMember(Value = @"EXPIRED_MEMBERSHIPS")]
        EXPIRED_MEMBERSHIPS = 2,
        
                [System.Runtime.Serialization.EnumMember(Value = @"PERSONAL_INFO_REQUIRED")]
        PERSONAL_INFO_REQUIRED = 3,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum BillingAndDisplayFrequency
    {
                [System.Runtime.Serialization.EnumMember(Value = @"MONTHLY")]
        MONTHLY = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"WEEKLY")]
        WEEKLY = 1,
        
                [System.Runtime.Serialization.EnumMember(Value = @"BIWEEKLY")]
        BIWEEKLY = 2,
        
                [System.Runtime.Serialization.EnumMember(Value = @"TWICE_MONTHLY")]
        TWICE_MONTHLY = 3,
        
                [System.Runtime.Serialization.EnumMember(Value = @"QUARTERLY")]
        QUARTERLY = 4,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum BodyArea
    {
                [System.Runtime.Serialization.EnumMember(Value = @"CORE")]
        CORE = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"FULL_BODY")]
        FULL_BODY = 1,
        
                [System.Runtime.Serialization.EnumMember(Value = @"LOWER_BODY")]
        LOWER_BODY = 2,
        
                [System.Runtime.Serialization.EnumMember(Value = @"UPPER_BODY")]
        UPPER_BODY = 3,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum BodyPart
    {
                [System.Runtime.Serialization.EnumMember(Value = @"ABS")]
        ABS = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"ARMS")]
        ARMS = 1,
        
                [System.Runtime.Serialization.EnumMember(Value = @"BACK")]
        BACK = 2,
        
                [System.Runtime.Serialization.EnumMember(Value = @"GLUTES")]
        GLUTES = 3,
        
                [System.Runtime.Serialization.EnumMember(Value = @"CHEST")]
        CHEST = 4,
        
                [System.Runtime.Serialization.EnumMember(Value = @"HIPS")]
        HIPS = 5,
        
                [System.Runtime.Serialization.EnumMember(Value = @"LEGS")]
        LEGS = 6,
        
                [System.Runtime.Serialization.EnumMember(Value = @"SHOULDERS")]
        SHOULDERS = 7,
        
                [System.Runtime.Serialization.EnumMember(Value = @"FULL_BODY")]
        FULL_BODY = 8,
        
                [System.Runtime.Serialization.EnumMember(Value = @"CORE")]
        CORE = 9,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum ConvertedDeeplinkType
    {
                [System.Runtime.Serialization.EnumMember(Value = @"DEEPLINK")]
        DEEPLINK = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"EXTERNAL")]
        EXTERNAL = 1,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum CrowdHistoryItemWeekDay
    {
                [System.Runtime.Serialization.EnumMember(Value = @"MONDAY")]
        MONDAY = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"TUESDAY")]
        TUESDAY = 1,
        
                [System.Runtime.Serialization.EnumMember(Value = @"WEDNESDAY")]
        WEDNESDAY = 2,
        
                [System.Runtime.Serialization.EnumMember(Value = @"THURSDAY")]
        THURSDAY = 3,
        
                [System.Runtime.Serialization.EnumMember(Value = @"FRIDAY")]
        FRIDAY = 4,
        
                [System.Runtime.Serialization.EnumMember(Value = @"SATURDAY")]
        SATURDAY = 5,
        
                [System.Runtime.Serialization.EnumMember(Value = @"SUNDAY")]
        SUNDAY = 6,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum DataSourceType
    {
                [System.Runtime.Serialization.EnumMember(Value = @"HK")]
        HK = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"FITBIT")]
        FITBIT = 1,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum DigitalExperience
    {
                [System.Runtime.Serialization.EnumMember(Value = @"Digital Only")]
        Digital_Only = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"Classic")]
        Classic = 1,
        
                [System.Runtime.Serialization.EnumMember(Value = @"Classic Plus")]
        Classic_Plus = 2,
        
                [System.Runtime.Serialization.EnumMember(Value = @"Black Card")]
        Black_Card = 3,
        
                [System.Runtime.Serialization.EnumMember(Value = @"Black Card Plus")]
        Black_Card_Plus = 4,
        
                [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 5,

        None = 6,

        Unlimited = 7,
        Signature = 8,
        BlackEssentials = 9,
        ABCEssentialsPlus = 10,
        BCPlusSub = 11,
        ClassicUpgrade = 12,
        TrialClassic = 13,
        CHECKIN = 14,
        KEY_TAG = 15,
        IAP = 16,
        VA = 17,
        Identify = 18,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum DistanceUnit
    {
                [System.Runtime.Serialization.EnumMember(Value = @"MILES")]
        MILES = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"KILOMETERS")]
        KILOMETERS = 1,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum Equipment
    {
                [System.Runtime.Serialization.EnumMember(Value = @"BATTLE_ROPE")]
        BATTLE_ROPE = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"BODYWEIGHT")]
        BODYWEIGHT = 1,
        
                [System.Runtime.Serialization.EnumMember(Value = @"BOSU_BALL")]
        BOSU_BALL = 2,
        
                [System.Runtime.Serialization.EnumMember(Value = @"DUMBBELL")]
        DUMBBELL = 3,
        
                [System.Runtime.Serialization.EnumMember(Value = @"KETTLEBELL")]
        KETTLEBELL = 4,
        
                [System.Runtime.Serialization.EnumMember(Value = @"MAT")]
        MAT = 5,
        
                [System.Runtime.Serialization.EnumMember(Value = @"MEDICINE_BALL")]
        MEDICINE_BALL = 6,
        
                [System.Runtime.Serialization.EnumMember(Value = @"RESISTANCE_BAND")]
        RESISTANCE_BAND = 7,
        
                [System.Runtime.Serialization.EnumMember(Value = @"STABILITY_BALL")]
        STABILITY_BALL = 8,
        
                [System.Runtime.Serialization.EnumMember(Value = @"STRENGTH_BAND")]
        STRENGTH_BAND = 9,
        
                [System.Runtime.Serialization.EnumMember(Value = @"TRX")]
        TRX = 10,
        
                [System.Runtime.Serialization.EnumMember(Value = @"CABLE")]
        CABLE = 11,
        
                [System.Runtime.Serialization.EnumMember(Value = @"DIP_BAR")]
        DIP_BAR = 12,
        
                [System.Runtime.Serialization.EnumMember(Value = @"MACHINE")]
        MACHINE = 13,
        
                [System.Runtime.Serialization.EnumMember(Value = @"ROPE_PULL")]
        ROPE_PULL = 14,
        
                [System.Runtime.Serialization.EnumMember(Value = @"STEP")]
        STEP = 15,
        
                [System.Runtime.Serialization.EnumMember(Value = @"PULLUP_BAR")]
        PULLUP_BAR = 16,
        
                [System.Runtime.Serialization.EnumMember(Value = @"STEP_PLATFORM")]
        STEP_PLATFORM = 17,
        
                [System.Runtime.Serialization.EnumMember(Value = @"BIKE")]
        BIKE = 18,
        
                [System.Runtime.Serialization.EnumMember(Value = @"TREADMILL")]
        TREADMILL = 19,
        
                [System.Runtime.Serialization.EnumMember(Value = @"ELLIPTICAL")]
        ELLIPTICAL = 20,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum ExperienceLevel
    {
                [System.Runtime.Serialization.EnumMember(Value = @"BEGINNER")]
        BEGINNER = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"INTERMEDIATE")]
        INTERMEDIATE = 1,
        
                [System.Runtime.Serialization.EnumMember(Value = @"ADVANCED")]
        ADVANCED = 2,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum ExternalPayloadType
    {
                [System.Runtime.Serialization.EnumMember(Value = @"ACTIVITY")]
        ACTIVITY = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"PROFILE")]
        PROFILE = 1,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum FitnessGoal
    {
                [System.Runtime.Serialization.EnumMember(Value = @"STAY_ACTIVE")]
        STAY_ACTIVE = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"BUILD_MUSCLE")]
        BUILD_MUSCLE = 1,
        
                [System.Runtime.Serialization.EnumMember(Value = @"LOSE_WEIGHT")]
        LOSE_WEIGHT = 2,
        
                [System.Runtime.Serialization.EnumMember(Value = @"IMPROVE_ENDURANCE")]
        IMPROVE_ENDURANCE = 3,
        
                [System.Runtime.Serialization.EnumMember(Value = @"IMPROVE_FLEXIBILITY")]
        IMPROVE_FLEXIBILITY = 4,
        
                [System.Runtime.Serialization.EnumMember(Value = @"ATHLETIC_TRAINING")]
        ATHLETIC_TRAINING = 5,
        
    }

    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum Format
    {
                [System.Runtime.Serialization.EnumMember(Value = @"STANDARD")]
        STANDARD = 0,
        
                [System.Runtime.Serialization.EnumMember(Value = @"LONG_FORM")]
        LONG_FORM = 1,
        
                [System.Runtime.Serialization.EnumMember(Value = @"INFORMATIONAL")]
        INFORMATIONAL = 2,
        
                [System.Runtime.Serialization.EnumMember(Value = @"TSC")]
        TSC = 3,
        
    }
}
