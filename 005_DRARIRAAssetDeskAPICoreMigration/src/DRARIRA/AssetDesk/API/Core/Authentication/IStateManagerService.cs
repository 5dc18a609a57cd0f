namespace DRARIRA.AssetDesk.API.Core.Authentication;

/// <summary>
/// Keeps values by key for later requests.
/// </summary>
public interface IStateManagerService
{
    Task<T> GetState<T>(string key);
}
