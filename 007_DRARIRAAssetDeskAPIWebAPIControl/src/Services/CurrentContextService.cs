using System.IdentityModel.Tokens.Jwt;
using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.WebAPI.Services;

/// <summary>
/// The logged-in user of the current request, from the claims that the login wrote into its token.
/// </summary>
public class CurrentContextService(IHttpContextAccessor httpContextAccessor) : ICurrentContextService
{
    private string Claim(string type) => httpContextAccessor.HttpContext?.User?.FindFirst(type)?.Value ?? string.Empty;

    public int GetCurrentUserId() => int.TryParse(Claim("UserAdminID"), out var id) ? id : 0;

    public string GetCurrentUserName() => Claim("UserName");

    public string GetCurrentUserFullName() => Claim("UserFullName");

    public string GetCurrentUserEmployeeId() => Claim("EmployeeID");

    public string GetCurrentUserDepartment() => Claim("UserDepartment");

    public List<long> GetCurrentUserRoleId()
        => Claim("UserRoleID").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(long.Parse).ToList();

    public string GetUserToken()
        => httpContextAccessor.HttpContext?.Request.Headers.Authorization.ToString().Replace("Bearer ", string.Empty) ?? string.Empty;

    public DateTime GetUserTokenExpiration()
        => long.TryParse(Claim(JwtRegisteredClaimNames.Exp), out var exp) ? DateTimeOffset.FromUnixTimeSeconds(exp).LocalDateTime : DateTime.Now;
}
