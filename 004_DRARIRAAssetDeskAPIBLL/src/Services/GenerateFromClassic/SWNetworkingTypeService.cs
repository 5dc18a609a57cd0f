/*
 * Serves SWNetworkingType rows through an injected repository: paged or full listing, lookup by
 * ID, store and delete. It converts entities to and from SWNetworkingTypeIOModel and wraps each
 * result in a JsonResponse. Only GetByIdAsync catches exceptions; the other methods let them reach
 * the caller.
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
    public class SWNetworkingTypeService : ISWNetworkingTypeService, IScopedDependency
    {
        private readonly IRepository<SWNetworkingType> _sWNetworkingTypeRepository;
        public SWNetworkingTypeService(IRepository<SWNetworkingType> sWNetworkingTypeRepository)
        {
            _sWNetworkingTypeRepository = sWNetworkingTypeRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The match-all query feeds both the count and the page, so TotalCount covers every
            // row, not just the page returned.
            var query = _sWNetworkingTypeRepository.GetAsync(x => true, cancellationToken);
            // Count is synchronous and runs as its own database round trip without the
            // cancellation token.
            var total = query.Count();

            // A pageSize of -1 returns all rows unordered, reported as page 0 with PageSize equal
            // to the total.
            if (pageSize == -1)
            {
                var models1 = await query.ToListAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = models1.ToSWNetworkingTypeIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // pageIndex is zero-based: pageIndex 2 with pageSize 10 skips 20 rows and returns rows
            // 21 to 30 by ascending ID.
            var entity = await query.OrderBy(x => x.SWNetworkingTypeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = entity.ToSWNetworkingTypeIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID yields null Data with IsSuccess still true.
                var entity = await _sWNetworkingTypeRepository.GetAsync(x => x.SWNetworkingTypeID == id, cancellationToken).FirstOrDefaultAsync();
                var model = entity?.ToSWNetworkingTypeIOModel();

                return new JsonResponse { IsSuccess = true, Data = model };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.ServerSideError, Message = ex.Message };
            }
        }
        public async Task<JsonResponse> StoreAsync(SWNetworkingTypeIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the write but still reports success with null Data.
            var entity = model?.ToSWNetworkingType();
            if (entity != null)
            {
                await _sWNetworkingTypeRepository.UpdateAsync(entity, cancellationToken);
            }

            return new JsonResponse { IsSuccess = true, Data = entity?.SWNetworkingTypeID };
        }
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whether or not any row matched.
            await _sWNetworkingTypeRepository.DeleteAsync(x => x.SWNetworkingTypeID == id, cancellationToken);

            return new JsonResponse { IsSuccess = true };
        }
    }
}
