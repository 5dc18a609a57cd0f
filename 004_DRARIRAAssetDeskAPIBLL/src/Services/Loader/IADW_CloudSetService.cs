/*
 * Declares the cloud-set calls around ADW_CloudSetIOModel: a paged list, a list filtered by
 * CloudAppType, a lookup and a delete by id, and a store that also takes a userId string. Two
 * further members return values without the JsonResponse wrapper.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Loader
{
    public interface IADW_CloudSetService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        /// <summary>
        /// The lookup returns a typed JsonResponse carrying the model, not the untyped response the
        /// list calls use.
        /// </summary>
        Task<JsonResponse<ADW_CloudSetIOModel>> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> GetByTypeAsync(CloudAppType appType, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse<ADW_CloudSetIOModel>> StoreAsync(ADW_CloudSetIOModel model, string userId, CancellationToken cancellationToken);
        /// <summary>
        /// Takes no CancellationToken and returns a CloudSettingsGraphModel directly, with no
        /// JsonResponse wrapper.
        /// </summary>
        Task<CloudSettingsGraphModel> GetLoaderData(long id);
        /// <summary>
        /// This member is synchronous and returns a plain List&lt;string&gt;.
        /// </summary>
        List<string> GraphUserSelectFields();
    }
}
