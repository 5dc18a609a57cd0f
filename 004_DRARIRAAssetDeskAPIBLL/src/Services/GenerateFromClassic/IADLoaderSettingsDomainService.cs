/*
 * Contract for paged listing, lookup by ID, storing an ADLoaderSettingsDomainIOModel, deleting by
 * ID and fetching a full info list. Every call returns a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Components.Infrastructure;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IADLoaderSettingsDomainService : IScopedDependency
    {
        /// <summary>
        /// The token precedes the paging values here, while the other methods take it last.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(ADLoaderSettingsDomainIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// Unlike GetAsync, this takes no paging values.
        /// </summary>
        Task<JsonResponse> GetFullInfoListAsync(CancellationToken cancellationToken);
    }
}
