

/*
 * Declares asynchronous access to handover protocol receipts, adding filtered queries and bulk
 * deletion to the usual paged, by-id, store and delete calls.
 */
namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IObjectHandoverProtocolReceiptService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(ObjectHandoverProtocolReceiptIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// The filter pairs each string key with a TypeCode and an object value, so each value
        /// carries its type alongside it.
        /// </summary>
        Task<JsonResponse> GetByFilterAsync(Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken);
        /// <summary>
        /// This overload takes a list of ids so several records can be deleted in one call.
        /// </summary>
        Task<JsonResponse> DeleteAsync(List<long> lstIDs, CancellationToken cancellationToken);
    }
}
