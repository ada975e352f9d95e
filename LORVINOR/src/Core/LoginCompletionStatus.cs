namespace LORVINOR.Core
{
    /// <summary>
    /// How a sign-in ended, as AuthenticationManager reports it to its delegate.
    /// </summary>
    public enum LoginCompletionStatus
    {
        Success,
        Failure,
        EmailVerificationRequired,
        BadCredentials_VerificationEmailSent
    }
}
