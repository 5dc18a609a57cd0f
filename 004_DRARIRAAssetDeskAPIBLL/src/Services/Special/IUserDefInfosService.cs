/*
 * Declares a read of user-defined info by an int table type and a long connection id, and a store
 * of a UserDefInfosIOModel list. Both return JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public interface IUserDefInfosService : IScopedDependency
    {
        Task<JsonResponse> GetByTableTypeAndIDAsync(int tabletype, long connectionid, CancellationToken cancellationToken);
        Task<JsonResponse> Store(List<UserDefInfosIOModel> lstUserDefInfosInfo, CancellationToken cancellationToken);
    }
}
