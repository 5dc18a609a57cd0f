namespace DRARIRA.AssetDesk.API.Core.Authentication;

/// <summary>
/// The logged-in user of the current request, read from the claims of its token.
/// </summary>
public interface ICurrentContextService
{
    int GetCurrentUserId();

    string GetCurrentUserName();

    string GetCurrentUserFullName();

    string GetCurrentUserEmployeeId();

    string GetCurrentUserDepartment();

    List<long> GetCurrentUserRoleId();

    string GetUserToken();

    DateTime GetUserTokenExpiration();
}
