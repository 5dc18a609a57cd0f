/*
 * Serves list, single-item, store and delete requests for ArticleRoomStock records through an
 * injected repository, wrapping each result in a JsonResponse. Entities are mapped to and from
 * ArticleRoomStockIOModel, so callers never receive the entity type. The methods are independent;
 * their only shared state is the repository set by the constructor.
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
    public class ArticleRoomStockService : IArticleRoomStockService, IScopedDependency
    {
        private readonly IRepository<ArticleRoomStock> _articleRoomStockRepository;

        public ArticleRoomStockService(IRepository<ArticleRoomStock> articleRoomStockRepository)
        {
            _articleRoomStockRepository = articleRoomStockRepository;
        }

        /// <summary>
        /// Returns one page of records, or every record when pageSize is -1; TotalCount is set in
        /// both branches.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _articleRoomStockRepository.GetAsync(x => true, cancellationToken);

            // The synchronous count runs on the unfiltered query before paging, so it reflects all
            // stored rows.
            var total = query.Count();
            // No paging here: rows come back unordered, and PageSize reports the total so the
            // response reads as one page holding everything.
            if (pageSize == -1)
            {
                var items = await query.ToListAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = items.ToArticleRoomStockIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ArticleRoomStockID gives Skip/Take a stable sequence; pageIndex 2 with
            // pageSize 10 skips 20 rows and returns rows 21 to 30.
            var data = await query.OrderBy(x => x.ArticleRoomStockID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToArticleRoomStockIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown id is not an error: FirstOrDefaultAsync yields null and the response
                // still succeeds with Data null.
                var data = await _articleRoomStockRepository.GetAsync(x => x.ArticleRoomStockID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data != null ? data.ToArticleRoomStockIOModel() : null
                };

            }
            catch (Exception e)
            {
                // Any exception, cancellation included, becomes a failed response with
                // ErrorCodes.UNEXPECTED; the other methods let exceptions propagate.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UNEXPECTED,
                    Message = e.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ArticleRoomStockIOModel model, CancellationToken cancellationToken)
        {
            var item = model?.ToArticleRoomStock();

            // A null model maps to a null item, so nothing is written and the response still
            // reports success with Data null.
            if (item != null)
            {
                await _articleRoomStockRepository.UpdateAsync(item, cancellationToken);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.ArticleRoomStockID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported once this call returns without throwing, whether or not a row
            // matched id.
            await _articleRoomStockRepository.DeleteAsync(x => x.ArticleRoomStockID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
