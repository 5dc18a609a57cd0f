/*
 * Serves ArticleBOM records to callers as JsonResponse objects: a paged or full listing, a lookup
 * by ID, a save and a delete, all going through one injected repository. Saving converts the
 * incoming model into an entity and stamps it with the current time and the user name from the
 * context service before handing it to the repository update.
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
    public class ArticleBOMService : IArticleBOMService, IScopedDependency
    {
        private readonly IRepository<ArticleBOM> _articleBOMRepository;

        private readonly ICurrentContextService _currentContextService;

        public ArticleBOMService(IRepository<ArticleBOM> articleBOMRepository, ICurrentContextService currentContextService)
        {
            _articleBOMRepository = articleBOMRepository;
            _currentContextService = currentContextService;           
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _articleBOMRepository.GetAsync(x => true, cancellationToken, null);
            // Counted with a synchronous call, separately from the fetch below, so TotalCount is
            // the full row count, not the page size.
            var total = query.Count();

            // A pageSize of -1 switches paging off: every row comes back, and PageSize reports the
            // total so the result reads as one page.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToArticleBOMIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            else
            {
                // Ordering by ID keeps pages stable; for example pageIndex 2 with pageSize 10
                // skips 20 rows and returns rows 21 to 30.
                var articlebomsTaskList = await query.OrderBy(x => x.ArticleBOMID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (articlebomsTaskList).ToArticleBOMIOModel(),
                    PageIndex = pageIndex,
                    PageSize = pageSize,
                    TotalCount = total
                };
            }
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID yields null from FirstOrDefaultAsync, which is still answered as
                // success with null Data.
                var articlebom = await _articleBOMRepository.GetAsync(x => x.ArticleBOMID == id, cancellationToken, null).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = articlebom?.ToArticleBOMIOModel()
                };
            }
            catch (Exception e)
            {
                // Only this method turns an exception into a failure response carrying its
                // message; the others let exceptions reach the caller.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Exception,
                    Message = e.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ArticleBOMIOModel model, CancellationToken cancellationToken)
        {
            var articlebom = model?.ToArticleBOM();

            var user = _currentContextService.GetCurrentUserName();

            // A null model skips the write, yet the reply still reports success, with null Data.
            if (articlebom != null)
            {
                articlebom.LastUpdate = DateTime.Now;
                articlebom.LastUpdateUser = user;
                articlebom.LastUpdateLogOnUser = user;

                await _articleBOMRepository.UpdateAsync(articlebom, cancellationToken, true);
            }           

            return new JsonResponse
            {
                IsSuccess = true,
                Data = articlebom?.ArticleBOMID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Removes the rows matching the ID and reports success once the call returns, whether
            // or not any row matched.
            await _articleBOMRepository.DeleteAsync(x => x.ArticleBOMID == id, cancellationToken, true);

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
    }
}
