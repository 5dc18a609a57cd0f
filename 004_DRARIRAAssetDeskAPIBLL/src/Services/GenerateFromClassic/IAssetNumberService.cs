using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Contract for asset number records, plus generation and existence checks keyed by the number
    /// type and an optional group and device type.
    /// </summary>
    public interface IAssetNumberService : IScopedDependency
    {
        /// <summary>
        /// Get item sets
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);

        /// <summary>
        /// Get items by ID
        /// </summary>
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// Save an item into the table.
        /// </summary>
        Task<JsonResponse> StoreAsync(AssetNumberIOModel model, CancellationToken cancellationToken);


        /// <summary>
        /// Delete an item from its unique identifier.
        /// </summary>
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// The optional arguments follow the token, so passing groupID or deviceTypeID alone needs
        /// named arguments. Count defaults to 1, so omitting it requests a single number.
        /// </summary>
        Task<JsonResponse> GetNewAssetNumber(TypeOfAssetNumber assetNumberType, CancellationToken cancellationToken, int count = 1, int? groupID = null, int? deviceTypeID = null);
        /// <summary>
        /// Shares the group and device type filters with GetNewAssetNumber. Keep the two calls'
        /// arguments aligned so the check matches what generation would use.
        /// </summary>
        Task<JsonResponse> ExistAssetNumber(TypeOfAssetNumber assetNumberType, CancellationToken cancellationToken, int? groupID = null, int? deviceTypeID = null);
    }
}
