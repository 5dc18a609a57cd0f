/*
 * Declares the async contract for DeviceType records: a paged read, a read by id, a store, a
 * delete, a filtered full-info list and a select list. Each member returns a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IDeviceTypeService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(DeviceTypeIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Each filter key maps to a pair of a TypeCode and a boxed object value, so the
        /// implementation can read the value by its declared type. For example, a key can map to
        /// Int64 with a boxed long.
        /// </summary>
        Task<JsonResponse> GetFullInfoListByFilterAsync(Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken);
        /// <summary>
        /// Takes only the cancellation token, so the select list cannot be paged or filtered
        /// through this call.
        /// </summary>
        Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);
    }
}
