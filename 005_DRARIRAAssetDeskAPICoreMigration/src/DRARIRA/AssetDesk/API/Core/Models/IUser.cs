namespace DRARIRA.AssetDesk.API.Core.Models;

/// <summary>
/// A user whose security stamp is written into the token and checked on each request.
/// </summary>
public interface IUser
{
    string GetSecurityStamp();
}
