using System.Security.Claims;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Core.Authentication;

/// <summary>
/// Issues the login token and keeps track of the security stamps and of the active tokens.
/// </summary>
public interface ITokenManagerService
{
    string GenerateSecurityStamp(IUser user);

    Task SetSecurityStamp(string userId, string securityStamp);

    Task<string> GenerateToken(TokenSetting tokenSetting, Claim[] claims);

    Task ActivateToken(string token, int timeoutMinutes);

    Task DeactivateToken(string token, DateTime expiration);
}
