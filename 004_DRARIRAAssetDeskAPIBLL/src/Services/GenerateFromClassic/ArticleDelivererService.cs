/*
 * Provides listing, lookup, save and delete for ArticleDeliverer records, returning each result
 * wrapped in a JsonResponse. Every method works through the injected repository; the context
 * service is used only while saving, to supply the user name written to the audit fields.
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
    public class ArticleDelivererService : IArticleDelivererService, IScopedDependency
    {
        private readonly IRepository<ArticleDeliverer> _articleDelivererRepository;

        private readonly ICurrentContextService _currentContextService;

        public ArticleDelivererService(IRepository<ArticleDeliverer> articleDelivererRepository, ICurrentContextService currentContextService)
        {
            _articleDelivererRepository = articleDelivererRepository;
            _currentContextService = currentContextService;           
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The always-true filter selects all deliverer rows; this one query is both counted
            // and, in either branch, materialised.
            var query = _articleDelivererRepository.GetAsync(x => true, cancellationToken, null);
            var total = query.Count();

            // -1 is the marker for an unpaged request, answered with PageIndex 0 and PageSize
            // equal to the row count.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToArticleDelivererIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            else
            {
                // Skip is pageSize times pageIndex, so pages are zero-based: pageIndex 0 with
                // pageSize 25 returns the first 25 rows by ArticleDelivererID, pageIndex 1 the
                // next 25.
                var articlesuppliersTaskList = await query.OrderBy(x => x.ArticleDelivererID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (articlesuppliersTaskList).ToArticleDelivererIOModel(),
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
                // When nothing matches, the response still reports success with null Data.
                var articlesupplier = await _articleDelivererRepository.GetAsync(x => x.ArticleDelivererID == id, cancellationToken, null).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = articlesupplier?.ToArticleDelivererIOModel()
                };
            }
            catch (Exception e)
            {
                // Lookup errors come back as a failed response with ErrorCodes.Exception and the
                // exception message, not as a thrown exception.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Exception,
                    Message = e.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ArticleDelivererIOModel model, CancellationToken cancellationToken)
        {
            var articlesupplier = model?.ToArticleDeliverer();

            var user = _currentContextService.GetCurrentUserName();

            // Without a model there is no write, but success is still returned.
            if (articlesupplier != null)
            {
                // The entity is stamped with local server time, and the current user name fills
                // both LastUpdateUser and LastUpdateLogOnUser.
                articlesupplier.LastUpdate = DateTime.Now;
                articlesupplier.LastUpdateUser = user;
                articlesupplier.LastUpdateLogOnUser = user;

                await _articleDelivererRepository.UpdateAsync(articlesupplier, cancellationToken, true);
            }           

            return new JsonResponse
            {
                IsSuccess = true,
                Data = articlesupplier?.ArticleDelivererID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletion goes by predicate on the ID; success is returned without checking whether a
            // row was removed.
            await _articleDelivererRepository.DeleteAsync(x => x.ArticleDelivererID == id, cancellationToken, true);

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
    }
}
