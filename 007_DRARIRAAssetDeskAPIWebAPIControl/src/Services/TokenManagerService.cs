using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Models;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.IdentityModel.Tokens;

namespace DRARIRA.AssetDesk.API.WebAPI.Services;

/// <summary>
/// Issues the login token (signed with the secret key, encrypted with the encrypt key) and keeps
/// the security stamps and the logged-out tokens in memory.
/// </summary>
public class TokenManagerService(IMemoryCache cache) : ITokenManagerService
{
    public string GenerateSecurityStamp(IUser user) => user.GetSecurityStamp();

    public Task SetSecurityStamp(string userId, string securityStamp)
    {
        cache.Set($"security-stamp-{userId}", securityStamp);
        return Task.CompletedTask;
    }

    public Task<string> GenerateToken(TokenSetting tokenSetting, Claim[] claims)
        => Task.FromResult(CreateToken(tokenSetting, claims));

    public Task ActivateToken(string token, int timeoutMinutes)
    {
        cache.Remove(DeactivatedKey(token));
        return Task.CompletedTask;
    }

    public Task DeactivateToken(string token, DateTime expiration)
    {
        cache.Set(DeactivatedKey(token), true, expiration > DateTime.Now ? expiration : DateTime.Now.AddMinutes(1));
        return Task.CompletedTask;
    }

    public static bool IsDeactivated(IMemoryCache cache, string token) => cache.TryGetValue(DeactivatedKey(token), out _);

    private static string DeactivatedKey(string token) => $"deactivated-{token}";

    public static string CreateToken(TokenSetting tokenSetting, IEnumerable<Claim> claims)
    {
        var handler = new JwtSecurityTokenHandler();
        var now = DateTime.UtcNow;
        var token = handler.CreateJwtSecurityToken(
            tokenSetting.Issuer,
            tokenSetting.Audience,
            new ClaimsIdentity(claims),
            now,
            now.AddMinutes(tokenSetting.ExpirationMinutes),
            now,
            new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(tokenSetting.SecretKey)), SecurityAlgorithms.HmacSha256),
            new EncryptingCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(tokenSetting.EncryptKey)), SecurityAlgorithms.Aes128KW, SecurityAlgorithms.Aes128CbcHmacSha256));
        return handler.WriteToken(token);
    }

    public static TokenValidationParameters ValidationParameters(TokenSetting tokenSetting) => new()
    {
        ClockSkew = TimeSpan.Zero,
        RequireSignedTokens = true,
        ValidateIssuerSigningKey = true,
        IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(tokenSetting.SecretKey)),
        RequireExpirationTime = true,
        ValidateLifetime = true,
        ValidateAudience = true,
        ValidAudience = tokenSetting.Audience,
        ValidateIssuer = true,
        ValidIssuer = tokenSetting.Issuer,
        TokenDecryptionKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(tokenSetting.EncryptKey))
    };
}
