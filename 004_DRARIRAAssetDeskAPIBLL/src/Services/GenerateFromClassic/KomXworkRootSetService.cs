/*
 * Provides paged listing, lookup by id, store and delete for KomXworkRootSet records through one
 * injected repository field, its only state. Results are mapped to IO models and wrapped in a
 * JsonResponse. Only GetByIdAsync catches exceptions, turning them into a failed response with
 * ErrorCodes.Custom. Exceptions from listing, storing or deleting propagate to the caller.
 */
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class KomXworkRootSetService : IKomXworkRootSetService, IScopedDependency
    {
        private readonly IRepository<KomXworkRootSet> _komXworkRootSetRepository;

        public KomXworkRootSetService(IRepository<KomXworkRootSet> komXworkRootSetRepository)
        {
            _komXworkRootSetRepository = komXworkRootSetRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var order = _komXworkRootSetRepository.GetAsync(x => true, cancellationToken);
            // Counting before paging keeps TotalCount equal to the full record count, whichever
            // page is requested.
            var total = order.Count();

            // The -1 sentinel bypasses paging: all rows come back unordered, with PageIndex 0 and
            // PageSize equal to the total.
            if (pageSize == -1) //GetAll
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await order.ToListAsync()).ToKomXworkRootSetIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Sorting by KomXworkRootSetID makes Skip and Take select consistent slices. For
            // example, pageIndex 0 with pageSize 25 returns the 25 lowest ids.
            var query = await order
                .OrderBy(x => x.KomXworkRootSetID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = query.ToKomXworkRootSetIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {

                // A missing id gives null Data but still IsSuccess true. Only a thrown exception
                // produces a failed response.
                var komXworkRootSet =  await _komXworkRootSetRepository.GetAsync(x=> x.KomXworkRootSetID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = komXworkRootSet?.ToKomXworkRootSetIOModel()
                };
            }
            catch (Exception e)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Custom,
                    Message = e.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(KomXworkRootSetIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the repository entirely and returns success with null Data.
            var komxworkrootset = model?.ToKomXworkRootSet();

            if (komxworkrootset != null)
                await _komXworkRootSetRepository.UpdateAsync(komxworkrootset, cancellationToken, true);

            // The returned id is taken from the entity after UpdateAsync completes, not from the
            // incoming model.
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = komxworkrootset?.KomXworkRootSetID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletes by predicate on the id and reports success whenever the call returns. Errors
            // are not caught.
            await _komXworkRootSetRepository.DeleteAsync(x => x.KomXworkRootSetID == id, cancellationToken, true);

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
    }
}
