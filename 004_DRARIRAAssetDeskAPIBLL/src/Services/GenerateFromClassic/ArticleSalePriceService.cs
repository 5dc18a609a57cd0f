/*
 * Handles list, single-item, store and delete requests for ArticleSalePrice records through an
 * injected repository, mapping entities to and from ArticleSalePriceIOModel and wrapping each
 * result in a JsonResponse. Reads and deletes use only the repository. StoreAsync also takes the
 * user name from the current-context service and stamps it, with the local time, onto the entity
 * before calling UpdateAsync.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ArticleSalePriceService : IArticleSalePriceService, IScopedDependency
    {
        private readonly IRepository<ArticleSalePrice> _articleSalePriceRepository;
        /// <summary>
        /// Used only by StoreAsync, to supply the name written into the audit fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;
        public ArticleSalePriceService(IRepository<ArticleSalePrice> articleSalePriceRepository
            , ICurrentContextService currentContextService)
        {
            _articleSalePriceRepository = articleSalePriceRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _articleSalePriceRepository.GetAsync(x => true, cancellationToken);

            var total = query.Count();
            // With -1 the whole table is returned unsorted, PageIndex is 0 and PageSize equals the
            // row count.
            if (pageSize == -1)
            {
                var items = await query.ToListAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = items.ToArticleSalePriceIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Paging follows ArticleSalePriceID order; pageIndex 0 with pageSize 25 returns the 25
            // lowest ids.
            var data = await query.OrderBy(x => x.ArticleSalePriceID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToArticleSalePriceIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing row gives null Data in a successful response, not an error.
                var data = await _articleSalePriceRepository.GetAsync(x => x.ArticleSalePriceID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data != null ? data.ToArticleSalePriceIOModel() : null
                };

            }
            catch (Exception e)
            {
                // Exceptions are reported as UNEXPECTED with their message instead of being thrown
                // to the caller.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UNEXPECTED,
                    Message = e.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ArticleSalePriceIOModel model, CancellationToken cancellationToken)
        {
            var item = model?.ToArticleSalePrice();
            // The user name is fetched even when model is null and nothing will be written.
            var currentUserName = _currentContextService.GetCurrentUserName();

            if (item != null)
            {
                // These stamps overwrite whatever audit values arrived in the model, and
                // DateTime.Now is local server time.
                item.LastUpdate = DateTime.Now;
                item.LastUpdateUser = currentUserName;
                // Both user fields receive the same name.
                item.LastUpdateLogOnUser = currentUserName;

                await _articleSalePriceRepository.UpdateAsync(item, cancellationToken);
            }

            // A null model still yields success, with Data null.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.ArticleSalePriceID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // No existence check: the response is successful whenever the repository call
            // completes.
            await _articleSalePriceRepository.DeleteAsync(x => x.ArticleSalePriceID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
