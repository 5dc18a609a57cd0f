/*
 * Lists, looks up by ID, saves and deletes SWEnvServiceServiceName records through the injected
 * repository, which is the class's only state. Entities are mapped to IO models on the way out and
 * back to entities on the way in, and each result is wrapped in a JsonResponse. Only GetByIdAsync
 * turns an exception into a failed response; exceptions in the other methods reach the caller.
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
    public class SWEnvServiceServiceNameService : ISWEnvServiceServiceNameService, IScopedDependency
    {
        private readonly IRepository<SWEnvServiceServiceName> _sWEnvServiceServiceNameRepository;

        public SWEnvServiceServiceNameService(IRepository<SWEnvServiceServiceName> sWEnvServiceServiceNameRepository)
        {
            _sWEnvServiceServiceNameRepository = sWEnvServiceServiceNameRepository;
        }

        /// <summary>
        /// A pageSize of -1 returns all rows unordered, with PageIndex 0 and PageSize equal to the
        /// total. Any other value returns one page: pageIndex 2 with pageSize 10 skips 20 rows and
        /// returns rows 21 to 30.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _sWEnvServiceServiceNameRepository.GetAsync(x => true, cancellationToken);
            // The total comes from a separate count query over all rows, run before the rows are
            // fetched.
            int total = query.Count();
            if (pageSize == -1)
            {
                return new JsonResponse() { IsSuccess = true, Data = (await query.ToListAsync()).ToSWEnvServiceServiceNameIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            else
            {
                // Ordering by ID before Skip and Take gives every page the same fixed row order.
                return new JsonResponse() { IsSuccess = true, Data = (await query.OrderBy(x => x.SWEnvServiceServiceNameID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToSWEnvServiceServiceNameIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
            }
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var model = await _sWEnvServiceServiceNameRepository.GetAsync(x => x.SWEnvServiceServiceNameID == id, cancellationToken).FirstOrDefaultAsync();
                // When no row matches, the response still reports success, with null Data.
                return new JsonResponse() { IsSuccess = true, Data = model != null ? model.ToSWEnvServiceServiceNameIOModel() : null };
            }
            catch (Exception ex)
            {
                // Every exception is reported as ErrorCodes.SQLError, whatever its source.
                return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.SQLError, Message = ex.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWEnvServiceServiceNameIOModel model, CancellationToken cancellationToken)
        {
            // A null model writes nothing, yet the method still returns success with null Data.
            var swenvserviceservicename = model?.ToSWEnvServiceServiceName();
            if (swenvserviceservicename != null)
            {
                await _sWEnvServiceServiceNameRepository.UpdateAsync(swenvserviceservicename, cancellationToken);
            }
            return new JsonResponse() { IsSuccess = true, Data = swenvserviceservicename?.SWEnvServiceServiceNameID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned whether or not a row with this ID existed.
            await _sWEnvServiceServiceNameRepository.DeleteAsync(x => x.SWEnvServiceServiceNameID == id, cancellationToken);
            return new JsonResponse() { IsSuccess = true };
        }

    }
}
