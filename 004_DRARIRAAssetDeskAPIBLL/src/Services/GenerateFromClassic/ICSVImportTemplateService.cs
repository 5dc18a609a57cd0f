using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Contract for CSV import template records: paged listing, id lookup, store and delete. The
    /// template settings have their own separate contract.
    /// </summary>
    public interface ICSVImportTemplateService : IScopedDependency
    {
        /// <summary>
        /// Get item sets
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);

        /// <summary>
        /// Get CSV_ImportTemplate items by ID
        /// </summary>
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// Save an CSV_ImportTemplate item into the table.
        /// </summary>
        Task<JsonResponse> StoreAsync(CSVImportTemplateIOModel model, CancellationToken cancellationToken);


        /// <summary>
        /// Delete an CSV_ImportTemplate item from its unique identifier.
        /// </summary>
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

    }
}
