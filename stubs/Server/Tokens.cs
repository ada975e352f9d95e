// Stands in for Auth0's token signing: RS256 JWTs (access, refresh, id) signed with a key made at start-up.
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.IdentityModel.Tokens;

namespace LORVINOR.Server;

public class Tokens
{
    public const string Access = "access", Refresh = "refresh", Id = "id";
    readonly RSA rsa = RSA.Create(2048);
    readonly RsaSecurityKey key;
    readonly JwtSecurityTokenHandler handler = new JwtSecurityTokenHandler { MapInboundClaims = false };
    readonly Dictionary<string, CodeGrant> codes = new Dictionary<string, CodeGrant>();
    public TimeSpan AccessLifetime { get; }
    public TimeSpan RefreshLifetime { get; }

    public Tokens(IConfiguration config)
    {
        // A new signing key is made at every start, so tokens from an earlier run fail Validate,
        // whereas Auth0 keeps a tenant's signing key until it is rotated.
        key = new RsaSecurityKey(rsa) { KeyId = Convert.ToHexString(RandomNumberGenerator.GetBytes(8)) };
        AccessLifetime = TimeSpan.FromMinutes(config.GetValue("Auth:AccessTokenMinutes", 60));
        RefreshLifetime = TimeSpan.FromDays(config.GetValue("Auth:RefreshTokenDays", 30));
    }

    public string Issue(string use, string issuer, string audience, TimeSpan lifetime, IEnumerable<Claim> claims)
    {
        var now = DateTime.UtcNow;
        var all = claims.Append(new Claim("token_use", use)).Append(new Claim("jti", Guid.NewGuid().ToString("N")));
        return handler.WriteToken(new JwtSecurityToken(new JwtHeader(new SigningCredentials(key, SecurityAlgorithms.RsaSha256)), new JwtPayload(issuer, audience, all, now, now.Add(lifetime), now)));
    }

    /// <summary>The token's claims when it is signed here, unexpired and of the given use; else null.</summary>
    public ClaimsPrincipal Validate(string token, string use)
    {
        try
        {
            var principal = handler.ValidateToken(token, new TokenValidationParameters
            {
                IssuerSigningKey = key, ValidateIssuer = false, ValidateAudience = false, ClockSkew = TimeSpan.FromSeconds(30)
            }, out _);
            return principal.FindFirst("token_use")?.Value == use ? principal : null;
        }
        catch (Exception ex) when (ex is SecurityTokenException || ex is ArgumentException)
        {
            return null;
        }
    }

    public object Jwks()
    {
        var p = rsa.ExportParameters(false);
        // The key set carries only the modulus and exponent, while Auth0's key set also carries
        // the x5c certificate chain.
        return new { keys = new[] { new { kty = "RSA", use = "sig", alg = "RS256", kid = key.KeyId, n = Base64UrlEncoder.Encode(p.Modulus), e = Base64UrlEncoder.Encode(p.Exponent) } } };
    }

    public record CodeGrant(string AccountId, string ClientId, string RedirectUri, string Scope, string Audience, string Nonce, string Challenge, string ChallengeMethod, DateTime Expires);

    public string NewCode(CodeGrant grant)
    {
        var code = Base64UrlEncoder.Encode(RandomNumberGenerator.GetBytes(24));
        lock (codes) codes[code] = grant;
        return code;
    }

    /// <summary>An authorization code is good once, for five minutes.</summary>
    public CodeGrant TakeCode(string code)
    {
        lock (codes)
        {
            if (code == null || !codes.Remove(code, out var grant) || grant.Expires < DateTime.UtcNow) return null;
            return grant;
        }
    }
}
