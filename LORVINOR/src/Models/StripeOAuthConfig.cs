/*
 * Holds Stripe OAuth URL settings: plain regex patterns, plus entries that each combine a match
 * pattern and a Base64 extraction pattern.
 */
using System.Collections.Generic;

namespace LORVINOR.Models
{
    public partial class StripeOAuthConfig
    {
        public List<string> StripeOAuthRegexes { set; get; }

        public List<StripeOAuthEncodedQueryConfig> StripeOAuthEncodedQueryConfigs { set; get; }
    }


    public partial class StripeOAuthEncodedQueryConfig
    {
        /// <summary>
        /// Each entry also names a query parameter and the redirect URL fields.
        /// </summary>
        public string Regex { set; get; }
        public string ExtractBase64Regex { set; get; }
        public string QueryParamName { set; get; }
        public List<string> RedirectUrlFieldNames { set; get; }
    }
}
