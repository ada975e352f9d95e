/*
 * Holds two rules: CombinedRuleset passes when at least MinimumValidRules of its child rules pass
 * and reports a message joined from all children, and InputLengthRule checks a minimum string
 * length and formats its own message when checking.
 */
using System;
using System.Collections.Generic;

namespace LORVINOR.Forms
{
    public class CombinedRuleset<T> : IValidationRule<T>
    {
        int? minimumValidRules;
        string validationMessagePrefix;

        public int? MinimumValidRules
        {
            get => minimumValidRules;
            set => minimumValidRules = value;
        }

        public IEnumerable<IValidationRule<T>> ValidationRules { get; set; }

        public string ValidationMessage
        {
            get => CombineValidationMessages();
            set => validationMessagePrefix = value;
        }

        public CombinedRuleset() { }

        public bool Check(T value)
        {
            // Without a threshold or a rule list the set fails outright; a threshold of 0 with a
            // non-null list always passes.
            if (MinimumValidRules is null || ValidationRules == null)
            {
                return false;
            }

            int validRulesCount = 0;

            // Every child is checked with no early exit, so stateful children see one call each.
            // With three rules, MinimumValidRules 2 and two passing, the result is true.
            foreach (var validationRule in ValidationRules)
            {
                if (validationRule.Check(value))
                {
                    validRulesCount++;
                }
            }

            return validRulesCount >= MinimumValidRules;
        }

        /// <summary>
        /// The prefix comes first, then each child message on its own line: prefix "Password must"
        /// with children "A" and "B" gives "Password must\nA\nB". Without a prefix the text starts
        /// with a line break, and messages of passing children are included too.
        /// </summary>
        string CombineValidationMessages()
        {
            string validationMessages = string.Empty;

            if (!string.IsNullOrWhiteSpace(validationMessagePrefix))
            {
                validationMessages += validationMessagePrefix;
            }

            foreach (var validationRule in ValidationRules ?? Array.Empty<IValidationRule<T>>())
            {
                validationMessages = $"{validationMessages}{Environment.NewLine}{validationRule.ValidationMessage}";
            }

            return validationMessages;
        }
    }
    public class InputLengthRule<T> : IValidationRule<T>
    {
        string validationMessage = string.Empty;
        int? minimumInputLength;

        public int? MinimumInputLength
        {
            get => minimumInputLength;
            set => minimumInputLength = value;
        }

        public string ValidationMessage
        {
            get => validationMessage;
            set => validationMessage = value;
        }

        public bool Check(T value)
        {
            // Missing settings get defaults here: a length of 8 and a message template holding
            // {0}.
            if (MinimumInputLength is null)
            {
                MinimumInputLength = 8;
            }

            if (string.IsNullOrEmpty(ValidationMessage))
            {
                ValidationMessage = "Must be at least {0} charcters.";
            }

            // The formatted text overwrites ValidationMessage, so after the first call the {0} is
            // gone and a later change to MinimumInputLength no longer shows in the message.
            ValidationMessage = string.Format(ValidationMessage, MinimumInputLength.ToString());

            if (!(value is string stringValue))
            {
                return false;
            }

            // With the default of 8, "abcdefg" (7 characters) fails and "abcdefgh" passes;
            // non-string values fail above.
            return stringValue.Length >= MinimumInputLength;
        }
    }
}
