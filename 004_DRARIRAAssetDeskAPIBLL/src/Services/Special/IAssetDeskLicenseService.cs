/*
 * Declares one parameterless GetInfo call that returns a JsonResponse and takes no cancellation
 * token.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public interface IAssetDeskLicenseService : IScopedDependency
    {
        Task<JsonResponse> GetInfo();
    }
}
