/*
 * Lists, looks up by ID, saves and deletes SWEnvServiceStartAccountName records through the
 * injected repository, the only state the class holds, so no call order is required. Entities are
 * mapped to SWEnvServiceStartAccountNameIOModel for output and back to entities for saving, and
 * each result is wrapped in a JsonResponse. Only GetByIdAsync converts exceptions into a failed
 * response.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.EntityFrameworkCore;
using System.Data.Common;
using Microsoft.Data.SqlClient;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWEnvServiceStartAccountNameService : ISWEnvServiceStartAccountNameService, IScopedDependency
    {
        private readonly IRepository<SWEnvServiceStartAccountName> _sWEnvServiceStartAccountNameRepository;

        public SWEnvServiceStartAccountNameService(IRepository<SWEnvServiceStartAccountName> sWEnvServiceStartAccountNameRepository)
        {
            _sWEnvServiceStartAccountNameRepository = sWEnvServiceStartAccountNameRepository;
        }

        /// <summary>
        /// A pageSize of -1 means no paging: all rows come back unordered, with PageIndex 0 and
        /// PageSize equal to the total. Otherwise pageIndex 0 with pageSize 5 skips nothing and
        /// returns the first 5 rows by ID.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _sWEnvServiceStartAccountNameRepository.GetAsync(x => true, cancellationToken);
            // The total is computed by a separate count query over all rows.
            int total = query.Count();
            if (pageSize == -1)
            {
                return new JsonResponse() { IsSuccess = true, Data = (await query.ToListAsync()).ToSWEnvServiceStartAccountNameIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            else
            {
                // The ID ordering fixes the row sequence that Skip and Take cut pages from.
                return new JsonResponse() { IsSuccess = true, Data = (await query.OrderBy(x => x.SWEnvServiceStartAccountNameID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToSWEnvServiceStartAccountNameIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
            }
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var model = await _sWEnvServiceStartAccountNameRepository.GetAsync(x => x.SWEnvServiceStartAccountNameID == id, cancellationToken).FirstOrDefaultAsync();
                // A row that is not found yields success with null Data.
                return new JsonResponse() { IsSuccess = true, Data = model != null ? model.ToSWEnvServiceStartAccountNameIOModel() : null };
            }
            catch (Exception ex)
            {
                // Every exception is mapped to ErrorCodes.SQLError, together with its message.
                return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.SQLError, Message = ex.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWEnvServiceStartAccountNameIOModel model, CancellationToken cancellationToken)
        {
            // A null model produces no write but still returns success with null Data. Otherwise
            // the returned ID is read from the converted entity.
            var swenvservicestartaccountname = model?.ToSWEnvServiceStartAccountName();
            if (swenvservicestartaccountname != null)
            {
                await _sWEnvServiceStartAccountNameRepository.UpdateAsync(swenvservicestartaccountname, cancellationToken);
            }
            return new JsonResponse() { IsSuccess = true, Data = swenvservicestartaccountname?.SWEnvServiceStartAccountNameID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned regardless of whether a matching row was deleted.
            await _sWEnvServiceStartAccountNameRepository.DeleteAsync(x => x.SWEnvServiceStartAccountNameID == id, cancellationToken);
            return new JsonResponse() { IsSuccess = true };
        }

    }
}
