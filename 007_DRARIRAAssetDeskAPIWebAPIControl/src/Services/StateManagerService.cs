using DRARIRA.AssetDesk.API.Core.Authentication;
using Microsoft.Extensions.Caching.Memory;

namespace DRARIRA.AssetDesk.API.WebAPI.Services;

/// <summary>
/// Values kept by key in the server's memory.
/// </summary>
public class StateManagerService(IMemoryCache cache) : IStateManagerService
{
    public Task<T> GetState<T>(string key) => Task.FromResult(cache.TryGetValue(key, out T value) ? value : default);
}
