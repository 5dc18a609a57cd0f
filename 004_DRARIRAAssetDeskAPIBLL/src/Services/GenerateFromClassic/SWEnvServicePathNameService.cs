/*
 * Exposes paging, single lookup, save and delete for SWEnvServicePathName records, sending every
 * call through the one injected repository and returning a JsonResponse. Queries are composed on
 * the repository, run with EF Core's async operators, and the results are converted to IO models
 * by extension methods. No other state is kept, so calls carry no ordering requirement.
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
    public class SWEnvServicePathNameService : ISWEnvServicePathNameService, IScopedDependency
    {
        #region Ctor
        private readonly IRepository<SWEnvServicePathName> _sWEnvServicePathNameRepository;

        public SWEnvServicePathNameService(IRepository<SWEnvServicePathName> sWEnvServicePathNameRepository)
        {
            _sWEnvServicePathNameRepository = sWEnvServicePathNameRepository;
        }

        #endregion Ctor 
        #region CRUD
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {

            // The query selects every row and is not run until it is counted and listed, so two
            // separate requests reach the store.
            var q = _sWEnvServicePathNameRepository.GetAsync(x => true, cancellationToken);

            var total = q.Count();
            // With pageSize -1 every row comes back unordered, reported as page 0 whose size
            // equals the total count.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true, Data = (await q.ToListAsync()).ToSWEnvServicePathNameIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }

            // The sort by ID gives pages a fixed order, so pageIndex 1 with pageSize 25 returns
            // rows 26 to 50; errors here propagate to the caller.
            var result = await q.OrderBy(x => x.SWEnvServicePathNameID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = result.ToSWEnvServicePathNameIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var result = await _sWEnvServicePathNameRepository.GetAsync(x => x.SWEnvServicePathNameID == id, cancellationToken).FirstOrDefaultAsync();
                // An unknown ID returns IsSuccess true with null Data, and any exception becomes a
                // failure carrying GBLGeneralError and its message.
                return new JsonResponse { IsSuccess = true, Data = result?.ToSWEnvServicePathNameIOModel() };
            }
            catch (Exception e)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GBLGeneralError, Message = e.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWEnvServicePathNameIOModel model, CancellationToken cancellationToken)
        {
            var item = model?.ToSWEnvServicePathName();

            if (item != null)
            {
                await _sWEnvServicePathNameRepository.UpdateAsync(item, cancellationToken);
            }
            // The ID is read from the entity after UpdateAsync has returned; for a null model it
            // is null.
            return new JsonResponse { IsSuccess = true, Data = item?.SWEnvServicePathNameID };
        }
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // There is no check that a row existed, so deleting an unknown ID still reports
            // success.
            await _sWEnvServicePathNameRepository.DeleteAsync(x => x.SWEnvServicePathNameID == id, cancellationToken);

            return new JsonResponse { IsSuccess = true };
        }

        #endregion CRUD
    }
}
