/*
 * Provides paged listing, lookup by id, store and delete for KomXworkSet records over a single
 * injected repository, which is the service's only state. Entities are converted to IO models
 * before leaving the service, and each method returns a JsonResponse. GetByIdAsync alone converts
 * exceptions into a failed response carrying ErrorCodes.Custom and the message. The other methods
 * let exceptions escape.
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
    public class KomXworkSetService : IKomXworkSetService, IScopedDependency
    {
        private readonly IRepository<KomXworkSet> _komXworkSetRepository;

        public KomXworkSetService(IRepository<KomXworkSet> komXworkSetRepository)
        {
            _komXworkSetRepository = komXworkSetRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var order = _komXworkSetRepository.GetAsync(x => true, cancellationToken);
            // TotalCount always reflects every stored record, counted before any paging is
            // applied.
            var total = order.Count();

            // Passing -1 as pageSize returns the whole table unordered, reporting PageIndex 0 and
            // PageSize equal to the total.
            if (pageSize == -1) //GetAll
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await order.ToListAsync()).ToKomXworkSetIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by KomXworkSetID keeps the pages consistent. For example, pageIndex 1 with
            // pageSize 50 skips 50 rows and returns the next 50.
            var query = await order
                .OrderBy(x => x.KomXworkSetID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = query.ToKomXworkSetIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {

                // FirstOrDefaultAsync returns null for an unknown id, which becomes a successful
                // response with null Data.
                var komXworkSet =  await _komXworkSetRepository.GetAsync(x=> x.KomXworkSetID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = komXworkSet?.ToKomXworkSetIOModel()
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

        public async Task<JsonResponse> StoreAsync(KomXworkSetIOModel model, CancellationToken cancellationToken)
        {
            // When the model is null, nothing is written and the response still reports success
            // with null Data.
            var komxworkset = model?.ToKomXworkSet();

            if (komxworkset != null)
                await _komXworkSetRepository.UpdateAsync(komxworkset, cancellationToken, true);

            // The id in Data is read from the entity after UpdateAsync, so the caller receives
            // whatever KomXworkSetID the entity carries after the call.
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = komxworkset?.KomXworkSetID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletes by id predicate and reports success once the repository call returns. There
            // is no catch here.
            await _komXworkSetRepository.DeleteAsync(x => x.KomXworkSetID == id, cancellationToken, true);

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
    }
}
