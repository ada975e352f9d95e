/*
 * Checks the account pages' validation rules directly: each test builds ValidatableObject fields
 * with rule lists from GALDALINCreateAccountViewModel or single rule classes, sets Value, calls
 * Validate and reads ValidationErrors. The server's answers are flags set on a rule; they fail
 * exactly one Validate and then clear. The confirmation rules are built against the password field
 * itself, so they compare with whatever it holds at each Validate.
 */
using LORVINOR.Forms;
using Xunit;

namespace LORVINOR.Tests
{
    /// <summary>
    /// The validation rules the create-account, set-password and migration pages run on submit.
    /// </summary>
    public class AccountRulesTests
    {
        /// <summary>
        /// A fresh field holding the create-account page's password rules, so each test sets Value
        /// and reads ValidationErrors after Validate.
        /// </summary>
        static ValidatableObject<string> PasswordField()
        {
            var field = new ValidatableObject<string>();
            field.ValidationRules.AddRange(GALDALINCreateAccountViewModel.GetPasswordValidationRules());
            return field;
        }

        [Fact]
        public void APasswordNeedsEightCharactersAndThreeOfTheFourKinds()
        {
            var password = PasswordField();

            password.Value = "";
            Assert.False(password.Validate());
            // An empty value gives the required message first; only the first error is checked
            // here.
            Assert.Equal("Please enter your password.", password.ValidationErrors[0]);

            password.Value = "Ab1!";
            Assert.False(password.Validate());
            // "Ab1!" has all four kinds (upper, lower, digit, '!'), so only the length rule fails,
            // and the error list is exactly that one message.
            Assert.Equal(new[] { "Your password must be at least 8 characters long." }, password.ValidationErrors);

            // Two kinds only (lower case and a special character); '?' is not one of the special characters.
            foreach (var weak in new[] { "abcdefg!", "ABCDEFG1", "abcdefg1?" })
            {
                // "abcdefg1?" has nine characters yet fails: only lower case and a digit count,
                // which is two kinds. "ABCDEFG1" likewise has only upper case and a digit.
                password.Value = weak;
                Assert.False(password.Validate(), weak);
                Assert.StartsWith("Your password must contain at least 3 of the following:", password.ValidationErrors[0]);
                Assert.Contains("Special characters (!@#$%^&*)", password.ValidationErrors[0]);
            }

            // "Abcdefg1" passes at the minimum length of 8 with upper, lower and digit;
            // "Sunrise#77" has all four kinds.
            foreach (var strong in new[] { "Abcdefg1", "abcdefg1!", "ABCDEFG#1", "Sunrise#77" })
            {
                password.Value = strong;
                Assert.True(password.Validate(), strong);
            }
        }

        [Fact]
        public void TheServersPasswordAndEmailAnswersShowOnceUnderTheField()
        {
            var password = PasswordField();
            password.Value = "Password1";
            // The server rule is found by its type among the password rules. Setting its flag and
            // message makes the next Validate fail with that message alone, although "Password1"
            // meets the local rules (9 characters; upper, lower and digit).
            var serverRule = (GALDALINPasswordRule<string>)password.ValidationRules.Find(r => r is GALDALINPasswordRule<string>);
            serverRule.GALDALINReturnedPasswordError = true;
            serverRule.ValidationMessage = "Password is too common";
            Assert.False(password.Validate());
            Assert.Equal(new[] { "Password is too common" }, password.ValidationErrors);
            // The flag counts for one validation only: the same value now passes, so the server's
            // answer is shown once.
            Assert.True(password.Validate());

            var email = new ValidatableObject<string> { Value = "alex.rivera@example.com" };
            var unique = new UniqueEmailRule<string> { ValidationMessage = "Email already associated with an account." };
            email.ValidationRules.Add(unique);
            // The email conflict flag behaves the same way: one failing Validate, then a pass.
            unique.GALDALINReturnedConflict = true;
            Assert.False(email.Validate());
            Assert.True(email.Validate());
        }

        [Fact]
        public void TheConfirmationMatchesThePasswordAsItIsNow()
        {
            var password = new ValidatableObject<string>();
            var confirmation = new ValidatableObject<string>();
            // The rules receive the password field, not its value, which is why later changes to
            // password.Value change the outcome below.
            confirmation.ValidationRules.AddRange(GALDALINCreateAccountViewModel.GetPasswordConfirmationValidationRules(password));

            // Both fields are empty, and empty matches empty, so validation passes.
            Assert.True(confirmation.Validate());
            confirmation.Value = "Sunrise#77";
            Assert.False(confirmation.Validate());
            Assert.Equal(new[] { "Passwords must match." }, confirmation.ValidationErrors);
            password.Value = "Sunrise#77";
            Assert.True(confirmation.Validate());
            password.Value = "Sunrise#78";
            Assert.False(confirmation.Validate());
            // A MatchesValueRule made with nothing to compare against fails a non-empty value.
            Assert.False(new MatchesValueRule<string>().Check("Sunrise#77"));
        }

        [Fact]
        public void AnEmailNeedsAUserAndADomainWithAnEnding()
        {
            var rule = new IsValidEmailFormatRule<string>();

            // A quoted local part and a bracketed IP domain are accepted. The rejected cases are
            // null, empty, a domain without a dot, a missing user or domain, a space, a doubled
            // '@' and a dot just before '@'.
            foreach (var good in new[] { "nora.quinn@example.com", "nora+gym@mail.example.co", "\"nora quinn\"@example.com", "nora@[10.0.0.1]" })
                Assert.True(rule.Check(good), good);
            foreach (var bad in new[] { null, "", "nora.quinn@example", "nora.quinn@", "@example.com", "nora quinn@example.com", "nora@@example.com", "nora.@example.com" })
                Assert.False(rule.Check(bad), bad ?? "null");

            var required = new IsNotNullOrEmptyRule<string>();
            // A whitespace-only value counts as empty for the required rule.
            Assert.False(required.Check("   "));
            Assert.True(required.Check("n"));
        }
    }
}
