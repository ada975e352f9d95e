/*
 * Authentication contract: initialize with an IAuthenticationManagerDelegate, log in by login type
 * and credentials with an optional async callback, reset a password, log out, check the session
 * and fetch a client-credential token.
 */
using IdentityModel.Client;
using System;
using System.Threading.Tasks;

namespace LORVINOR.Core;

public interface IAuthService
{
    PFRefreshTokenDelegatingHandler RefreshTokenDelegatingHandler { get; }

    void Init(IAuthenticationManagerDelegate authenticationManagerDelegate);

    Task LogIn(AuthenticationManager.LoginType type, string username, string password,
        Func<bool, string, string, Task> loginCompleted = null);

    public Task<bool> ResetPasswordNative(string email);
    void LogOut();
    Task<bool> HasValidSession();
    Task<string> RetrieveClientCredentialAccessToken();
}
