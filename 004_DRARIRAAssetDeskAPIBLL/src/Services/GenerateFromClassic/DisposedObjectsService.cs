/*
 * Offers listing, lookup, save and delete for DisposedObjects records over a generic repository,
 * mapping entities to IO models and wrapping every result in a JsonResponse. Listing and lookup
 * both start from the query the repository returns: listing counts it, then either reads it all or
 * pages it by ID. Saving stamps the audit fields with the user name from the context service
 * before passing the entity to the repository. Calls share nothing but the two injected
 * dependencies.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class DisposedObjectsService : IDisposedObjectsService, IScopedDependency
    {
        private readonly IRepository<DisposedObjects> _disposedObjectsRepository;
        private readonly ICurrentContextService _currentContextService;


        public DisposedObjectsService(IRepository<DisposedObjects> disposedObjectsRepository, ICurrentContextService currentContextService)
        {
            _disposedObjectsRepository = disposedObjectsRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The repository hands back a query that is not awaited here; the count below runs
            // before the branch, so both paths report the full row count.
            var queryable = _disposedObjectsRepository.GetAsync(x => true, cancellationToken);
            var total = queryable.Count();
            // A pageSize of -1 returns every row unordered, with PageIndex 0 and PageSize set to
            // the total.
            if (pageSize == -1)
            {
                var responseAll = new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await queryable.ToListAsync()).ToDisposedObjectsIOModel(),
                    PageIndex = 0, 
                    PageSize = total, 
                    TotalCount = total
                };
                return responseAll;
            }
            // Ordering by ID keeps pages stable between calls; pageIndex is zero-based, so
            // pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
            var entities = await queryable.OrderBy(x => x.DisposedObjectsID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            var response = new JsonResponse
            {
                IsSuccess = true,
                Data = entities.ToDisposedObjectsIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
            return response;
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // If no row has this ID, the null-conditional skips mapping and the response is
                // still a success with null Data.
                var result = (await _disposedObjectsRepository.GetAsync(
                    x => x.DisposedObjectsID == id,
                    cancellationToken).FirstOrDefaultAsync())?.ToDisposedObjectsIOModel();
                return new() { IsSuccess = true, Data = result };
            }
            catch (Exception e)
            {
                // Any exception, cancellation included, is turned into a failed response with its
                // message instead of being thrown to the caller.
                return new() { IsSuccess = false, ErrorCode = ErrorCodes.CustomException, Message = e.Message };
            }
        }
        

        public async Task<JsonResponse> StoreAsync(DisposedObjectsIOModel model, CancellationToken cancellationToken)
        {
            // A null model gives a null entity, so nothing is written, yet the method still
            // reports success with null Data.
            var disposedobjects = model?.ToDisposedObjects();
            string userId = _currentContextService.GetCurrentUserName();
            if (disposedobjects != null)
            {
                // LastUpdate takes local server time, and both user fields get the same current
                // user name.
                disposedobjects.LastUpdate = DateTime.Now;
                disposedobjects.LastUpdateUser = userId;
                disposedobjects.LastUpdateLogOnUser = userId;
                await _disposedObjectsRepository.UpdateAsync(disposedobjects, cancellationToken);
            }
            return new() { IsSuccess = true, Data = disposedobjects?.DisposedObjectsID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whether or not any row matched the ID.
            await _disposedObjectsRepository.DeleteAsync(x => x.DisposedObjectsID == id,
                cancellationToken);
            return new() { IsSuccess = true };
        }
    }
}
