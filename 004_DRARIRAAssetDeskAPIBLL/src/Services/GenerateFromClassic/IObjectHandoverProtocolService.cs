

/*
 * Declares asynchronous handover protocol operations: paging, lookup, delete and store, plus
 * filter-driven queries and a filter-driven print flag update, all returning JsonResponse.
 */
namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IObjectHandoverProtocolService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Stores through SaveHandoverProtocolIOModel rather than a model named after the protocol
        /// itself.
        /// </summary>
        Task<JsonResponse> StoreAsync(SaveHandoverProtocolIOModel model, CancellationToken cancellationToken);
        /// <summary>
        /// loadChildData lets callers choose whether related child data is requested along with the
        /// filtered protocols.
        /// </summary>
        Task<JsonResponse> GetByFilterAsync(Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, bool loadChildData, CancellationToken cancellationToken);
        Task<JsonResponse> GetProtocolByRefIDAsync(long refId, CancellationToken cancellationToken);
        Task<JsonResponse> GetProtocol_DeviceTypeFormFile(Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken);
        /// <summary>
        /// Picks its targets with the same TypeCode-tagged filter dictionary as the queries, since
        /// it has no id parameter.
        /// </summary>
        Task<JsonResponse> SetIsPrinted(Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken);
    }
}
