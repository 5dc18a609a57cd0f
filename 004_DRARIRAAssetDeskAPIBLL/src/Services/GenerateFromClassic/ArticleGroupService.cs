/*
 * Handles ArticleGroup records for callers: listing all or one page, fetching by ID, saving and
 * deleting, each answered with a JsonResponse. Listing and lookup only read through the
 * repository; saving first maps the model to an entity and fills its audit fields from the current
 * time and user.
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
    public class ArticleGroupService : IArticleGroupService, IScopedDependency
    {
        private readonly IRepository<ArticleGroup> _articleGroupRepository;

        private readonly ICurrentContextService _currentContextService;

        public ArticleGroupService(IRepository<ArticleGroup> articleGroupRepository, ICurrentContextService currentContextService)
        {
            _articleGroupRepository = articleGroupRepository;
            _currentContextService = currentContextService;           
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _articleGroupRepository.GetAsync(x => true, cancellationToken, null);
            // The total is taken from the whole unfiltered query before any paging, so TotalCount
            // stays the same on every page.
            var total = query.Count();

            // pageSize -1 returns all rows in one response, reporting PageSize as that total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToArticleGroupIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            else
            {
                // Rows are sorted by ArticleGroupID before Skip and Take; with pageIndex 3 and
                // pageSize 5 the query skips 15 rows and returns rows 16 to 20.
                var articlepropertygroupsTaskList = await query.OrderBy(x => x.ArticleGroupID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (articlepropertygroupsTaskList).ToArticleGroupIOModel(),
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
                // A missing ID gives null, returned as null Data under a success flag.
                var articlepropertygroup = await _articleGroupRepository.GetAsync(x => x.ArticleGroupID == id, cancellationToken, null).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = articlepropertygroup?.ToArticleGroupIOModel()
                };
            }
            catch (Exception e)
            {
                // Exceptions during the lookup are caught and reported as failure with their
                // message, unlike the other methods here.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Exception,
                    Message = e.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ArticleGroupIOModel model, CancellationToken cancellationToken)
        {
            var articlepropertygroup = model?.ToArticleGroup();

            var user = _currentContextService.GetCurrentUserName();

            // With a null model nothing is written and Data is null, though IsSuccess is true.
            if (articlepropertygroup != null)
            {
                articlepropertygroup.LastUpdate = DateTime.Now;
                articlepropertygroup.LastUpdateUser = user;
                articlepropertygroup.LastUpdateLogOnUser = user;

                await _articleGroupRepository.UpdateAsync(articlepropertygroup, cancellationToken, true);
            }           

            // Data carries the ArticleGroupID of the entity as it stands after the update call.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = articlepropertygroup?.ArticleGroupID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletes whatever rows match the ID; success is reported once the call completes,
            // whether or not one did.
            await _articleGroupRepository.DeleteAsync(x => x.ArticleGroupID == id, cancellationToken, true);

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
    }
}
