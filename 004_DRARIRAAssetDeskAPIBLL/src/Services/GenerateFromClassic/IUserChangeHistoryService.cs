/*
 * Defines the asynchronous contract for user change history records, adding a bulk store and a
 * filtered lookup to the usual read, store and delete calls.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface IUserChangeHistoryService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(IOModels.GenerateFromClassic.UserChangeHistoryIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsListAsync(List<IOModels.GenerateFromClassic.UserChangeHistoryIOModel> LstModel, CancellationToken cancellationToken);
    /// <summary>
    /// Each dictionary key maps to a pair of a System.TypeCode and an object, so every filter value
    /// carries its declared type with it.
    /// </summary>
    Task<JsonResponse> GetByFilterAsync(Dictionary<string, KeyValuePair<System.TypeCode, object>> rtFilter, CancellationToken cancellationToken);
}
