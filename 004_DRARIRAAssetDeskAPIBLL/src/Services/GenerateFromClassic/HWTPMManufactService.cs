/*
 * Serves HWTPMManufact records as JsonResponse results: a paged list, lookup by ID, save and
 * delete. All methods go through the injected repository, and the ToHWTPMManufactIOModel and
 * ToHWTPMManufact extensions convert between entity and IO model. The methods need no particular
 * call order.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class HWTPMManufactService : IHWTPMManufactService, IScopedDependency
    {
        private readonly IRepository<HWTPMManufact> _hWTPMManufactRepository;
        public HWTPMManufactService(IRepository<HWTPMManufact> hWTPMManufactRepository)
        {
            _hWTPMManufactRepository = hWTPMManufactRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The count covers the whole table before any paging, so TotalCount stays the same
            // across pages.
            var query = _hWTPMManufactRepository.GetAsync(x => true, cancellationToken);
            int total = query.Count();
            List<HWTPMManufact> entities;
            if (pageSize == -1)
            {
                // pageSize -1 means all rows, reported as page 0 with PageSize equal to the total.
                return new JsonResponse<object> { IsSuccess = true, Data = (await query.ToListAsync()).ToHWTPMManufactIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            else entities = await query.OrderBy(x => x.HWTPMManufactID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            // Pages are zero-based and ordered by HWTPMManufactID. For example, pageIndex 3 with
            // pageSize 5 skips 15 rows and returns rows 16 to 20.
            return new JsonResponse<object> { IsSuccess = true, Data = entities.ToHWTPMManufactIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // No match gives null Data with IsSuccess true. A thrown exception becomes an
                // EntityError response with the exception message.
                var entity = await _hWTPMManufactRepository.GetAsync(x => x.HWTPMManufactID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse<object>() { IsSuccess = true, Data = entity?.ToHWTPMManufactIOModel() };
            }
            catch (Exception e)
            {
                return new JsonResponse<object>() { IsSuccess = false, ErrorCode = ErrorCodes.EntityError, Message = e.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(HWTPMManufactIOModel model, CancellationToken cancellationToken)
        {
            // A null model means no write, and the success response then carries null Data.
            var hwtpmmanufact = model?.ToHWTPMManufact();

            if (hwtpmmanufact != null)
                await _hWTPMManufactRepository.UpdateAsync(hwtpmmanufact, cancellationToken);

            return new JsonResponse<object> { IsSuccess = true, Data = hwtpmmanufact?.HWTPMManufactID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned regardless of whether any row was deleted. Exceptions are not
            // caught here.
            await _hWTPMManufactRepository.DeleteAsync(x => x.HWTPMManufactID == id, cancellationToken);

            return new JsonResponse() { IsSuccess = true };
        }
    }
}
