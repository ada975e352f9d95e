/*
 * Account creation outcomes; Success is 0, so default(CreateAccountResult) means Success.
 */
namespace LORVINOR.Models
{
    public enum CreateAccountResult
    {
        Success,
        NotUniqueEmail,
        PasswordTooCommon,
        PasswordContainsUserInformation,
        ServerError,
        UnknownError
    }
}
