using LORVINOR.Models.DTO.Auth;

namespace LORVINOR.OSDepend
{
    /// <summary>
    /// Raised once the sign-in browser is on screen.
    /// </summary>
    public delegate void OnBrowserDisplayed();

    /// <summary>
    /// Raised when the browser sign-in ends, with the identity provider's answer.
    /// </summary>
    public delegate void OnLoginCompleted(bool success, AuthenticationIDPResponse response);
}
