/*
 * Manages SWEnvironmentService records through one injected repository: paged listing, lookup by
 * ID, save, delete, and listing by the device they belong to. Each method composes a query on the
 * repository, runs it with EF Core's async operators and maps the entities to IO models before
 * wrapping them in a JsonResponse. Saving also stamps the record with the local time. Only the
 * lookup methods turn exceptions into failure responses; the other methods let errors propagate.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading.Tasks;
using System.Threading;
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;



namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWEnvironmentServiceService : ISWEnvironmentServiceService, IScopedDependency
    {
        #region Ctor
        private readonly IRepository<SWEnvironmentService> _sWEnvironmentServiceRepository;

        public SWEnvironmentServiceService(IRepository<SWEnvironmentService> sWEnvironmentServiceRepository)
        {
            _sWEnvironmentServiceRepository = sWEnvironmentServiceRepository;
        }

        #endregion Ctor 
        #region CRUD
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {

            // The all-rows query is deferred, so Count and ToListAsync each send their own
            // request.
            var q = _sWEnvironmentServiceRepository.GetAsync(x => true, cancellationToken);

            var total = q.Count();
            // A pageSize of -1 returns every row unordered as page 0, with PageSize set to the
            // total.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true, Data = (await q.ToListAsync()).ToSWEnvironmentServiceIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }

            // Paging is by ID order: pageIndex 3 with pageSize 5 skips 15 rows and takes rows 16
            // to 20.
            var result = await q.OrderBy(x => x.SWEnvironmentServiceID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = result.ToSWEnvironmentServiceIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var result = await _sWEnvironmentServiceRepository.GetAsync(x => x.SWEnvironmentServiceID == id, cancellationToken).FirstOrDefaultAsync();
                // A missing ID gives success with null Data, not an error.
                return new JsonResponse { IsSuccess = true, Data = result?.ToSWEnvironmentServiceIOModel() };
            }
            catch (Exception e)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GBLGeneralError, Message = e.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWEnvironmentServiceIOModel model, CancellationToken cancellationToken)
        {
            var item = model?.ToSWEnvironmentService();

            if (item != null)
            {
                // LastUpdate is overwritten with local server time on every save, whatever value
                // the model carried, and this is set before the repository call so the stored row
                // receives it.
                item.LastUpdate = DateTime.Now;
                await _sWEnvironmentServiceRepository.UpdateAsync(item, cancellationToken);
            }
            // A null model skips the write yet reports success with null Data.
            return new JsonResponse { IsSuccess = true, Data = item?.SWEnvironmentServiceID };
        }
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned even when no row matches the ID.
            await _sWEnvironmentServiceRepository.DeleteAsync(x => x.SWEnvironmentServiceID == id, cancellationToken);

            return new JsonResponse { IsSuccess = true };
        }

        #endregion CRUD
        #region Helpers

        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, System.Threading.CancellationToken cancellationToken)
        {
            try
            {
                // Matches the asset ID against DeviceID. An asset with no services yields success
                // with an empty list, and all matching rows are returned without paging or
                // ordering.
                var result = await _sWEnvironmentServiceRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync();

                var resIOModel = result?.ToSWEnvironmentServiceIOModel();

                return new JsonResponse { IsSuccess = true, Data = resIOModel };
            }
            catch (Exception e)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GBLGeneralError, Message = e.Message };
            }
        }

        #endregion
    }
}
