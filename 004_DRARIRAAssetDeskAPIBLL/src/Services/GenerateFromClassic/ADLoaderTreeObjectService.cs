/*
 * Serves list, single-record, save and delete requests for ADLoaderTreeObject records through one
 * repository, and wraps every outcome in a JsonResponse. Listing builds one query, counts it, then
 * returns either all rows or one page ordered by ID. Entities are mapped to IO models on the way
 * out and back to entities on the way in. Saves stamp the last-update time and the current user
 * name from the context service before handing the entity to the repository.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using System.Linq.Expressions;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ADLoaderTreeObjectService : IADLoaderTreeObjectService, IScopedDependency
    {
        private readonly IRepository<ADLoaderTreeObject> _aDLoaderTreeObjectRepository;
        /// <summary>
        /// Source of the user name written into both user audit fields on each save.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;
        public ADLoaderTreeObjectService(IRepository<ADLoaderTreeObject> aDLoaderTreeObjectRepository, ICurrentContextService currentContextService)
        {
            _aDLoaderTreeObjectRepository = aDLoaderTreeObjectRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The predicate matches every row, and the same query feeds both the count and the
            // data fetch.
            var qExceptions = _aDLoaderTreeObjectRepository.GetAsync(x => true, cancellationToken);

            // The count is taken over the unpaged query, so TotalCount is the full row count
            // whatever page is asked for.
            var total = qExceptions.Count();

            // A page size of -1 means no paging: every row comes back and PageSize is reported as
            // the total, so the caller sees one page holding everything.
            if (pageSize == -1)
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await qExceptions.ToListAsync()).ToADLoaderTreeObjectIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };

            // Ordering by ID keeps pages stable between calls; for example pageIndex 2 with
            // pageSize 10 skips 20 rows and returns rows 21 to 30.
            var data = await qExceptions
                .OrderBy(x => x.ADLoaderTreeObjectID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToADLoaderTreeObjectIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            // Any exception from the lookup is turned into a failed response carrying its message
            // instead of being thrown.
            try
            {
                var data = await _aDLoaderTreeObjectRepository.GetAsync(x => x.ADLoaderTreeObjectID == id, cancellationToken).FirstOrDefaultAsync();
                // When no row has the ID, FirstOrDefaultAsync yields null and the response is
                // still successful with null Data.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data?.ToADLoaderTreeObjectIOModel()
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.AnErrorOccurredInTheRequest,
                    Message = ex.Message
                };
            }
        }
        public async Task<JsonResponse> StoreAsync(ADLoaderTreeObjectIOModel model, CancellationToken cancellationToken)
        {
            // A null model gives a null entity, so nothing is written and the response reports
            // success with null Data.
            var ADLoaderTreeObject = model?.ToADLoaderTreeObject();
            var currentUserName = _currentContextService.GetCurrentUserName();
            if(ADLoaderTreeObject!=null)
            {
                // DateTime.Now is local server time, not UTC.
                ADLoaderTreeObject.LastUpdate = DateTime.Now;
                ADLoaderTreeObject.LastUpdateUser = currentUserName;
                ADLoaderTreeObject.LastUpdateLogOnUser = currentUserName;
                await _aDLoaderTreeObjectRepository.UpdateAsync(ADLoaderTreeObject, cancellationToken);
            }
            
            return new JsonResponse
            {
                IsSuccess = true,
                Data = ADLoaderTreeObject?.ADLoaderTreeObjectID
            };
        }
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whether or not a row matched the ID; repository exceptions are
            // not caught here.
            await _aDLoaderTreeObjectRepository.DeleteAsync(x => x.ADLoaderTreeObjectID == id, cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true,
            };
        }
    }
}
