/*
 * Serves paged listing, lookup by ID, store and delete for CompStock records, wrapping every
 * result in a JsonResponse. Each method works through the injected CompStock repository. Reads
 * build a query from a predicate and materialise it with Entity Framework Core. StoreAsync turns
 * the incoming IO model into an entity, stamps who changed it and when, and passes it to the
 * repository's update. DeleteAsync removes rows by CompStockID. The current-context service is
 * used only to supply the user name for those stamps.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class CompStockService : ICompStockService, IScopedDependency
    {
        private readonly IRepository<CompStock> _compStockRepository;
        private readonly ICurrentContextService _currentContextService;
        public CompStockService(IRepository<CompStock> compStockRepository, ICurrentContextService currentContextService)
        {
            _compStockRepository = compStockRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Returns one page of records ordered by CompStockID, or all of them when pageSize is -1.
        /// The -1 case keeps repository order and reports PageIndex 0 with PageSize equal to the
        /// total. For example, pageIndex 2 with pageSize 10 skips 20 rows and takes the next 10,
        /// which are rows 21 to 30. TotalCount is counted before paging, so it is always the full
        /// row count. Exceptions are not caught here and reach the caller.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _compStockRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();
            if (pageSize == -1)
            {
                var result = new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToCompStockIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };

                return result;
            }
            var resultList = await query
                .OrderBy(x => x.CompStockID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = resultList.ToCompStockIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// An unknown ID still gives IsSuccess true with null Data. Only a thrown exception turns
        /// into a TransactionFailed response carrying the exception message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var resultList = await _compStockRepository.GetAsync(x => x.CompStockID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = resultList?.ToCompStockIOModel(),
                };
            }
            catch (System.Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.TransactionFailed,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(CompStockIOModel model, CancellationToken cancellationToken)
        {
            // A null model leaves item null, so nothing is written, but the response still reports
            // success with null Data.
            var item = model?.ToCompStock();
            var currentUserName = _currentContextService.GetCurrentUserName();
            
            if (item != null)
            {
                // LastUpdate uses the server's local time, and both user fields get the same name
                // from the current context.
                item.LastUpdate = DateTime.Now;
                item.LastUpdateUser = currentUserName;
                item.LastUpdateLogOnUser = currentUserName;

                await _compStockRepository.UpdateAsync(item, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.CompStockID
            };
        }
        
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whether or not any row matched the ID.
            await _compStockRepository.DeleteAsync(x => x.CompStockID == id, cancellationToken, true);
            return new JsonResponse { IsSuccess = true };
        }
    }
}
