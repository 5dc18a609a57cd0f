/*
 * Lists, looks up by ID, saves and deletes SWEnvServiceServiceType records through the injected
 * repository, which holds no other state. Entities are converted to IO models for output and back
 * to entities for saving, and each result is wrapped in a JsonResponse. GetByIdAsync is the only
 * method that catches exceptions; the others let them propagate to the caller.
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
    public class SWEnvServiceServiceTypeService : ISWEnvServiceServiceTypeService, IScopedDependency
    {
        private readonly IRepository<SWEnvServiceServiceType> _sWEnvServiceServiceTypeRepository;

        public SWEnvServiceServiceTypeService(IRepository<SWEnvServiceServiceType> sWEnvServiceServiceTypeRepository)
        {
            _sWEnvServiceServiceTypeRepository = sWEnvServiceServiceTypeRepository;
        }

        /// <summary>
        /// With pageSize -1, every row is returned unordered, and PageSize reports the total.
        /// Otherwise pageIndex 1 with pageSize 25 skips 25 rows and returns rows 26 to 50.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _sWEnvServiceServiceTypeRepository.GetAsync(x => true, cancellationToken);
            // TotalCount is counted in its own query over all rows, apart from the page fetch.
            int total = query.Count();
            if (pageSize == -1)
            {
                return new JsonResponse() { IsSuccess = true, Data = (await query.ToListAsync()).ToSWEnvServiceServiceTypeIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            else
            {
                // Sorting by ID is what makes Skip and Take select consistent pages.
                return new JsonResponse() { IsSuccess = true, Data = (await query.OrderBy(x => x.SWEnvServiceServiceTypeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToSWEnvServiceServiceTypeIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
            }
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var model = await _sWEnvServiceServiceTypeRepository.GetAsync(x => x.SWEnvServiceServiceTypeID == id, cancellationToken).FirstOrDefaultAsync();
                // A missing ID gives a success response with null Data, not an error.
                return new JsonResponse() { IsSuccess = true, Data = model != null ? model.ToSWEnvServiceServiceTypeIOModel() : null };
            }
            catch (Exception ex)
            {
                // Any failure is labelled ErrorCodes.SQLError and carries the exception message.
                return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.SQLError, Message = ex.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWEnvServiceServiceTypeIOModel model, CancellationToken cancellationToken)
        {
            // For a null model, nothing is saved, and success is returned with null Data.
            var swenvserviceservicetype = model?.ToSWEnvServiceServiceType();
            if (swenvserviceservicetype != null)
            {
                await _sWEnvServiceServiceTypeRepository.UpdateAsync(swenvserviceservicetype, cancellationToken);
            }
            return new JsonResponse() { IsSuccess = true, Data = swenvserviceservicetype?.SWEnvServiceServiceTypeID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response reports success even if no row had this ID.
            await _sWEnvServiceServiceTypeRepository.DeleteAsync(x => x.SWEnvServiceServiceTypeID == id, cancellationToken);
            return new JsonResponse() { IsSuccess = true };
        }

    }
}
