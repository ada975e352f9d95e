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
        UnknownError,
        // The names the sign-up and set-password screens give the same results (a 400 that is not a
        // password error comes back as UnknownError, with the server's message).
        SUCCESS = Success,
        EMAIL_ALREADY_EXISTS = NotUniqueEmail,
        AlreadyRegistered = NotUniqueEmail,
        COMMON_PASSWORD = PasswordTooCommon,
        WeakPassword_Dictionary = PasswordTooCommon,
        PASSWORD_CONTAINS_USER_INFORMATION = PasswordContainsUserInformation,
        WeakPassword_UserAttribute = PasswordContainsUserInformation,
        INTERNAL_SERVER_ERROR = ServerError,
        BAD_REQUEST = UnknownError,
        InvalidParameter = UnknownError
    }
}
