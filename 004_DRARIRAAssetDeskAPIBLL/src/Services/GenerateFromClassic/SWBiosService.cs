/*
 * Exposes paged listing, single-record lookups, store and delete for SWBios records, and wraps
 * every result in a JsonResponse. Each method sends a predicate straight to the injected
 * repository and converts between entity and IO model with the ToSWBiosIOModel and ToSWBios
 * extensions. No state is kept apart from the repository, so the methods can be called in any
 * order. The two lookup methods catch exceptions and return them as validation errors. Listing,
 * storing and deleting let exceptions reach the caller.
 */
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWBiosService : ISWBiosService, IScopedDependency
    {
        private readonly IRepository<SWBios> _sWBiosRepository;

        public SWBiosService(IRepository<SWBios> sWBiosRepository)
        {

            _sWBiosRepository = sWBiosRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            //get total count
            var query = _sWBiosRepository.GetAsync(x => true, cancellationToken);
            // Count() runs at once against the unfiltered query, so TotalCount is always the full
            // number of rows, whatever page is asked for.
            int total = query.Count();

            //get paginated records
            if (pageSize == -1)
            {
                // A pageSize of -1 turns paging off. Every row comes back in no set order, and
                // PageSize reports the total, so the caller sees one page that holds everything.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync(default)).ToSWBiosIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }

            // Ordering by SWBiosID keeps the pages the same from one request to the next.
            // pageIndex is zero-based, so pageIndex 2 with pageSize 10 skips 20 rows and returns
            // rows 21 to 30.
            var paginatedList = await query.OrderBy(x => x.SWBiosID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(default);

            return new JsonResponse
            {
                IsSuccess = true,
                Data = paginatedList.ToSWBiosIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // FirstOrDefaultAsync yields null when no row has this id. The null-conditional
                // then gives a successful response with null Data rather than an error.
                var response = await _sWBiosRepository.GetAsync(x => x.SWBiosID == id, cancellationToken).FirstOrDefaultAsync(default);
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = response?.ToSWBiosIOModel(),
                };
            }
            catch (Exception ex)
            {
                // A failure during the lookup comes back as a ValidationError that carries the
                // exception message; it is not rethrown.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ValidationError,
                    Message = ex.Message,
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWBiosIOModel model, CancellationToken cancellationToken)
        {
            // A null model maps to a null item. Nothing is then written, and the response still
            // reports success with null Data.
            var item = model?.ToSWBios();
            if (item is not null)
            {
                await _sWBiosRepository.UpdateAsync(item, cancellationToken);
            }

            // Data is the SWBiosID that the entity holds once UpdateAsync has returned.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.SWBiosID,
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported without checking whether any row matched the id.
            await _sWBiosRepository.DeleteAsync(x => x.SWBiosID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true,
            };
        }
        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // The filter is on DeviceID, not SWBiosID. If several rows share a device, only
                // the first one found is returned, and no match gives null Data with success.
                var dbItem = await _sWBiosRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync(default);
                var item = dbItem?.ToSWBiosIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ValidationError,
                    Message = ex.Message,
                };
            }
        }
    }
}
