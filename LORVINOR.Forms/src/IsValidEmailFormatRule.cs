/*
 * Validation rule that passes when the value is a string matching EmailRegexPattern.
 */
namespace LORVINOR.Forms
{
    using System;
    public class IsValidEmailFormatRule<T> : IValidationRule<T>
    {
        string emailRegexPattern = string.Empty;
        string validationMessage = string.Empty;

        public string EmailRegexPattern
        {
            get => emailRegexPattern;
            set => emailRegexPattern = value;
        }

        public string ValidationMessage
        {
            get => validationMessage;
            set => validationMessage = value;
        }

        public bool Check(T value)
        {
            // An empty pattern is replaced by a built-in default and stored back, so later calls
            // and readers of EmailRegexPattern see that default.
            if (string.IsNullOrEmpty(EmailRegexPattern))
            {
                EmailRegexPattern =
                     "^(([^<>()[\\]\\\\.,;:\\s@\\\"]+(\\.[^<>()[\\]\\\\.,;:\\s@\\\"]+)*)|(\\\".+\\\"))@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\])|(([a-zA-Z\\-0-9]+\\.)+[a-zA-Z]{2,}))$";
            }

            // The Regex is rebuilt on every call; a malformed pattern throws here and a null or
            // non-string value makes Match throw, and both end in the catch as a failure.
            try
            {
                var regex = new System.Text.RegularExpressions.Regex(EmailRegexPattern);
                var match = regex.Match(value as string);
                return match.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
