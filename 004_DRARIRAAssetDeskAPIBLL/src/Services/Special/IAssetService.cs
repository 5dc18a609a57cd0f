/*
 * Declares paired read and store calls for the asset categories PC and server, SNMP, unmanaged,
 * managed, mobile, chattel and abstract, and for asset form designs. It also declares an
 * asset-group lookup and a test call. Most reads take a list of long ids, and each store takes a
 * list of the matching IOModel. Every member returns a JsonResponse and takes its
 * CancellationToken last.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public interface IAssetService : IScopedDependency
    {
        Task<JsonResponse> GetPcAndServerInfoAsync(List<long> ids, CancellationToken cancellationToken);
        Task<JsonResponse> StorePcAndServerInfoAsync(List<PcAndServerIOModel> model, CancellationToken cancellationToken);
        Task<JsonResponse> GetSNMPInfoAsync(List<long> ids, CancellationToken cancellationToken);
        Task<JsonResponse> StoreSNMPInfoAsync(List<SNMPIOModel> model, CancellationToken cancellationToken);
        Task<JsonResponse> GetUnmanagedInfoAsync(List<long> ids, CancellationToken cancellationToken);
        Task<JsonResponse> StoreUnmanagedInfoAsync(List<UnmanagedIOModel> model, CancellationToken cancellationToken);
        Task<JsonResponse> GetManagedInfoAsync(List<long> ids, CancellationToken cancellationToken);
        Task<JsonResponse> StoreManagedInfoAsync(List<ManagedAssetIOModel> model, CancellationToken cancellationToken);
        Task<JsonResponse> GetMobileInfoAsync(List<long> ids, CancellationToken cancellationToken);
        Task<JsonResponse> StoreMobileInfoAsync(List<MobileIOModel> model, CancellationToken cancellationToken);
        Task<JsonResponse> GetChattelInfoAsync(List<long> ids, CancellationToken cancellationToken);
        Task<JsonResponse> StoreChattelInfoAsync(List<ChattelIOModel> model, CancellationToken cancellationToken);
        /// <summary>
        /// This read takes GetEnBlocIOModel entries rather than raw ids, as the form-design read
        /// below does.
        /// </summary>
        Task<JsonResponse> GetAbstractInfoAsync(List<GetEnBlocIOModel> model, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAbstractInfoAsync(List<AbstractIOModel> model, CancellationToken cancellationToken);
        /// <summary>
        /// Takes a single id rather than a list, unlike the other reads here.
        /// </summary>
        Task<JsonResponse> GetAsset_AssetGroupInfoAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> GetTestAsync(CancellationToken cancellationToken);
        Task<JsonResponse> GetAssetFormDesignAsync(List<GetEnBlocIOModel> model, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAssetFormDesignAsync(List<AssetFormDesignIOModel> model, CancellationToken cancellationToken);
        
    }
}
