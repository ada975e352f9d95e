/*
 * Holds app-wide constants: cache and settings key names, field length limits, store-locator
 * defaults, web join-flow redirect URLs and an injected script, date format strings, error codes,
 * and regular expressions for names, addresses, postal codes and card numbers. Nothing here runs
 * logic beyond static initialisation. That initialisation covers the two CountrySpecific date
 * formats and the analytics ignore list, which is built from the redirect constants in this class.
 */
#region

using System.Collections.Generic;

#endregion

namespace LORVINOR.Core
{
    public static class Constants
    {
        public const string APP_GLOBAL_SETTINGS_KEY = "AppGlobalSettingsKey";

        /// <summary>
        /// The regional group that USA maps to (CountrySpecificExtension.Choose); other countries use their own name.
        /// </summary>
        public const string DEFAULT_REGIONAL_GROUP = "Default";

        public const string WORKOUTS_LAST_UPDATE = "WorkoutsLastUpdate";

        public const string WORKOUTS_UNTRACKED_ACTIVITY = "WorkoutsUntrackedActivity";

        public const string LANDING_PERKS_LAST_TIME_OPENED = "LandingPerksLastTimeOpened";
        public const string PERKS_LAST_TIME_UPDATED = "PerksLastTimeUpdated";

        public const string BSS_POPUP_HISTORY = "BssPopupHistory";

        public const int ADULT_AGE = 18;

        public const int PHONE_NUMBER_LENGTH = 10;

        public static class ValidationRules
        {
            public const int MAX_FIRST_NAME_LENGTH = 15;
            public const int MAX_LAST_NAME_LENGTH = 19;
            public const int MAX_CARD_NUMBER_LENGTH = 19;
            public static readonly int MAX_CARD_EXPIRATION_YEAR = 14;
            public const int MAX_ADDRESS_LENGTH = 44;
            public const int MAX_CITY_LENGTH = 20;
            public const int MAX_EMAIL_LENGTH = 50;
            /// <summary>
            /// INE and CURP share the 18-character length that INECURPRegex enforces with its {18}
            /// quantifier.
            /// </summary>
            public const int INE_LENGTH = 18;
            public const int CURP_LENGTH = 18;
            /// <summary>
            /// Five characters, the same count ZipCodeBssRegex requires as digits.
            /// </summary>
            public const int POST_CODE_LENGTH = 5;
            public const int MAX_BANK_ACCOUNT_LENGTH = 17;
            public const int TRANSIT_NUMBER_LENGTH = 5;
            public const int BANK_NUMBER_LENGTH = 3;
        }

        public static class FindAClub
        {
            public const int SearchDistanceInMeters = 160934;
            public const int ClubsPerPage = 6;
            public const double DefaultLatitude = 40.764937;
            public const double DefaultLongitude = -74.011466;

            public static class WebJoinFlow
            {
                /// <summary>
                /// Custom-scheme URLs the web join flow works with; ReturnURL and ReturnURLFailure
                /// differ only in their path, join versus back.
                /// </summary>
                public const string ReturnURL = "com.example.mobileapp://join";
                public const string ReturnURLFailure = "com.example.mobileapp://back";

                public const string RedirectToMobileHomeURL = "com.example.mobileapp://home";
                public const string RedirectToMobileJoinFlowURL = "com.example.mobileapp://joinflow";

                public const string SyncJoinParamKey = "galdalin_sync_join_timeout";

                public const string StripeReturnUrlKey = "stripe_return_url";

                public const string StripeTestScenarioKey = "stripeTestScenario";

                public const string PDF_EXTENSION = ".pdf";

                public const string ERROR_WEBVIEWSOURCE = "<html><h1>An error occurred.</h1></html>";

                public const string OFFERS_URL_KEY = "//offers/";

                public const string FILE_URL = "file://";

                public static readonly List<string> UrlToIgnoreInAnalytics = new()
                { 
                    RedirectToMobileHomeURL, 
                    RedirectToMobileJoinFlowURL, 
                    FILE_URL
                };

                /// <summary>
                /// Written for composite formatting: each doubled brace becomes one literal
                /// JavaScript brace, and {0} receives the input names as array items, e.g.
                /// 'card','zip'. The script returns one "name:value" line per name, read from the
                /// first element with that name. A name with no element adds no text, but the line
                /// break after it is still added. So with card=1 and no zip element, the result is
                /// "card:1" followed by a line break. The last line calls the function so its
                /// return value is the script's result.
                /// </summary>
                public const string POST_REQUEST_SCRIPT = @"
function getValuesForPostRequest() 
{{
    let values = '';
    const inputNames = [{0}];
    for (let i = 0; i < inputNames.length; i+=1) 
    {{
        const elements = document.getElementsByName(inputNames[i]);
        if (elements.length > 0) 
        {{
            values += inputNames[i] + ':' + elements[0].value;
        }}
        if (i !== inputNames.length - 1) 
        {{
            values += '\n';
        }}
    }}
    return values;
}}
getValuesForPostRequest()";
            }
        }

        public static class DateTimeFormat
        {
            /// <summary>
            /// Each of these two holds two format variants, month-first and day-first;
            /// CountrySpecific decides which one a country gets.
            /// </summary>
            public static CountrySpecific<string> ShortDate = new CountrySpecific<string>("MM/dd/yyyy", "dd/MM/yyyy");
            public static CountrySpecific<string> LongDate = new CountrySpecific<string>("MMMM d, yyyy", "d MMMM, yyyy");
            public static string ShortMonthYear = "M/yyyy";
            public static string ShortMonthDay = "M/dd";
            public static string LongMonthYear = "MMMM, yyyy";
            public static string CompactDateTime = "MMMM d, h:mm tt";
            public static string AbbreviatedMonthDayYear = "MMM d, yyyy";
            public static string AbbreviatedMonthDay = "MMM d";
            public static string FullMonthDay = "MMMM d";
            public static string AbbreviatedMonth = "MMM";
            public static string FullTimeFormat = "h:mm:ss tt";
            public static string TimeFormat12H = "h:mm tt";
            public static string ShortDay = "dd";
            public static string HeaderDateFormat = "dddd, MMMM d";
        }

        public static class ErrorCodes
        {
            public const string POSBillingError = "POSBillingError";
            public const string POSMissingRequiredFieldError = "POSMissingRequiredFieldError";
            public const string RewriteMemberAgreementFailed = "RewriteMemberAgreementFailed";
            public const string POSFeeDueDateIsBeforeFirstDueDateError = "POSFeeDueDateIsBeforeFirstDueDateError";
        }

        public static class HtmlTag
        {
            public const string BoldOpenTag = "<b>";
            public const string BoldCloseTag = "</b>";
        }

        public static class RegexPatterns
        {
            /// <summary>
            /// Must start with a letter or underscore followed by word characters, so "feature_1"
            /// matches and "1feature" does not.
            /// </summary>
            public const string RemoteConfigKey = @"^[a-zA-Z_]\w*$";

            public const string Email =
                @"^(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$";

            /// <summary>
            /// The first character must be a letter, ASCII or in the À–ÿ range; after it come
            /// letters, digits, spaces and the listed punctuation, so "Zoë O'Neil" passes.
            /// </summary>
            public const string FirstLastNameValidationRegex = @"^[a-zA-ZÀ-ÿ][a-zA-ZÀ-ÿ0-9.,‘’'` -]*$";

            /// <summary>
            /// Only an ASCII letter may start the name, and later letters are ASCII too, so "Jose
            /// Diaz" passes and "José" fails.
            /// </summary>
            public const string CardHolderNameRegex = @"^[A-Za-z][A-Za-z0-9\s\-\'\'\’\‘]*$";

            public const string EmailValidationRegex = @"^[a-zA-Z0-9\._-]+$";

            /// <summary>
            /// Exactly 18 letters or digits; the two lookaheads demand at least one letter and one
            /// digit, so 18 digits alone fail.
            /// </summary>
            public const string INECURPRegex = @"^(?=.*[A-Za-z])(?=.*\d)[A-Za-z\d]{18}$";

            public const string Address1Regex = @"^[a-zA-ZÀ-ÿ0-9][a-zA-ZÀ-ÿ0-9\/#_&+.,‘’'` -]*$";

            /// <summary>
            /// Same characters as Address1Regex but with no rule for the first one, and the * lets
            /// an empty string match.
            /// </summary>
            public const string Address2Regex = @"^[a-zA-ZÀ-ÿ0-9\/#_&+.,‘’'` -]*$";

            public const string CityRegex = @"^[A-Za-zÀ-ÿ][A-Za-z0-9À-ÿ.,‘’'` -]*$";

            /// <summary>
            /// Unanchored, so each match is a single character outside ASCII letters and digits; in
            /// "Café-10" it matches é and -.
            /// </summary>
            public const string PerkSearchSpecialCharsRegex = "[^a-zA-Z0-9]";

            /// <summary>
            /// Three or four digits only; "12345" and "12a" fail.
            /// </summary>
            public const string SecurityCodeRegex = "^(\\d{3}|\\d{4})$";

            public const string ZipCodeBssRegex = @"^\d{5}$";

            /// <summary>
            /// Letter, digit, letter, one whitespace, digit, letter, digit. The lookahead rejects
            /// D, F, I, O, Q or U anywhere, and the first letter also excludes W and Z. So "K1A
            /// 0B1" passes, while "K1A0B1" and "D1A 0B1" fail.
            /// </summary>
            public const string PostalCodeBssRegex = @"^(?!.*[DFIOQUdfioqu])[A-VXYa-vxy][0-9][A-Za-z]\s[0-9][A-Za-z][0-9]$";

            public static class BssCards
            {
                /// <summary>
                /// The Bss and Cards sets differ: Bss Visa needs exactly 16 digits where Cards.Visa
                /// also takes 13, and Bss MasterCard adds 2221–2720 prefixes to 51–55, still 16
                /// digits in total.
                /// </summary>
                public const string AmericanExpress = @"^3[47]\d{13}$";
                public const string Visa = @"^4\d{15}$";
                public const string MasterCard = @"^(5[1-5]\d{2}|222[1-9]|22[3-9][0-9]|2[3-6][0-9]{2}|27[01][0-9]|2720)\d{12}$";
                public const string Discover = @"^6011\d{12}|622(12[6-9]|1[3-9][0-9]|[2-8][0-9]{2}|9[0-1][0-9]|92[0-5])\d{10}|64[4-9]\d{13}|65\d{14}$";
            }

            public static class Cards
            {
                public const string Visa = @"^4[0-9]{12}(?:[0-9]{3})?$";
                public const string MasterCard = @"^5[1-5][0-9]{14}$";
                /// <summary>
                /// Prefixes 6011, 622126–622925, 644–649 and 654–659, each allowing 16 to 19 digits
                /// in total; for example, 6011 plus 12 digits gives 16.
                /// </summary>
                public const string Discover = @"^6(?:011\d{12,15}|5[4-9]\d{13,16}|4[4-9]\d{13,16}|22(?:1(?:2[6-9]|[3-9]\d)|[2-8]\d{2}|9(?:[01]\d|2[0-5]))\d{10,13})$";
                public const string AmericanExpress = @"^3[47][0-9]{13}$";
                /// <summary>
                /// 14 digits starting with 300–305, 36 or 38.
                /// </summary>
                public const string Diners = @"^3(?:0[0-5]|[68][0-9])[0-9]{11}$";
                /// <summary>
                /// 2131 or 1800 followed by 11 digits gives 15 digits; 35 plus three digits and
                /// then 11 more gives 16.
                /// </summary>
                public const string Jcb = @"^(?:2131|1800|35[0-9]{3})[0-9]{11}$";
            }
        }

        public static class Stripe
        {
            public const string RedirectUrl = "com.example.mobileappauth://stripe-complete";
        }
    }
}
