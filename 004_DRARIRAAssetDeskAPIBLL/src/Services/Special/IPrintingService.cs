/*
 * Declares a label-data read for a tree node id, with a flag for subordinate objects, and a
 * disposed-data read for a list of asset ids.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public interface IPrintingService : IScopedDependency
    {
        Task<JsonResponse> GetLabelData(long treenodeid, bool subordinateObjects, CancellationToken cancellationToken);
        Task<JsonResponse> GetAssetDisposedData(List<long> lstAssetID, CancellationToken cancellationToken);
    }
}
