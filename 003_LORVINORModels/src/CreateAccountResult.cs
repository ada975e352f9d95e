namespace LORVINOR.Models
{
    /// <summary>
    /// Represents the result of creating an account on the datacenter
    /// </summary>
    public enum CreateAccountResult
    {
        /// <summary>
        /// Outcomes of an account-creation request; callers should handle every member, including
        /// ServerError and UnknownError.
        /// </summary>
        Success,
        NotUniqueEmail,
        PasswordTooCommon,
        PasswordContainsUserInformation,
        ServerError,
        UnknownError
    }
}
