/*
 * Strips sensitive query parameters from URLs in a stack trace, using the current trace when none
 * is passed.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace LORVINOR.Core.Utilities
{
    public static class StackTraceHelper
    {
        private static readonly string[] SensitiveParameterNames = new[]
        {
            "refreshToken",
            "accessToken",
            "token",
            "clientSecret",
            "password",
            "secret"
        };

        /// <summary>
        /// Finds URLs used in the exception's stacktrace. Removes URL params that are sensitive.
        /// </summary>
        /// <param name="trace">Stack trace that will be processed</param>
        private static string FilterSensitiveDataStackTrace(string trace = null)
        {
            var stackTraceRegex = new Regex("(?<=http:\\/\\/|https:\\/\\/).+?(?=\\n|$)", RegexOptions.Singleline);
            // Group 2 is the parameter name; each match is a ? or & followed by key=value, with
            // the value running up to the next &.
            var urlParamsRegex = new Regex(@"(\?|\&)([^=]+)\=([^&]+)", RegexOptions.Singleline);

            var targetStackTrace = trace ?? System.Environment.StackTrace;

            var newTrace = stackTraceRegex.Replace(targetStackTrace, new MatchEvaluator((m) =>
            {
                var url = m.Value;

                var newUrl = urlParamsRegex.Replace(url, new MatchEvaluator((m2) =>
                {
                    var matchedString = m2.Value;
                    var key = m2.Groups[2].Value;

                    // Whole-name, case-insensitive match: "Token" is removed but "idToken" is not.
                    if (SensitiveParameterNames.Contains(key, StringComparer.CurrentCultureIgnoreCase))
                    {
                        // A null replacement drops the whole segment with its separator, so
                        // ?a=1&password=x becomes ?a=1 and ?token=t&a=1 becomes &a=1.
                        matchedString = null;
                    }
                    return matchedString;
                }));
                return newUrl;
            }));

            return newTrace;
        }
    }
}
