/*
 * Serves article reads, a paged list, a store, a delete and a select list over a generic
 * repository, wrapping each result in a JsonResponse. Read methods take the repository's query,
 * run it with EF Core async operators and map entities to IO models. The store path maps the
 * incoming model back to an entity, stamps audit fields with the current user's name and passes it
 * to the repository update.
 */
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class ArticleService : IArticleService, IScopedDependency
{
    private readonly IRepository<Article> _articleRepository;
    private readonly ICurrentContextService _currentContextService;

    public ArticleService(IRepository<Article> articleRepository, ICurrentContextService currentContextService)
    {
        _articleRepository = articleRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The always-true predicate selects every article, so the total count and the paging below
        // both work on the full set.
        var query = _articleRepository.GetAsync(cancellationToken: cancellationToken, predicate: x => true);
        
        // Counted before paging, so TotalCount covers all rows and not just the returned page.
        var total = query.Count();
        
        // A pageSize of -1 returns every row, reported as page 0 with PageSize equal to the total.
        if (pageSize == -1)
        {
            return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToArticleIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        }
        
        // Ordering by ArticleID keeps pages stable; for example, pageIndex 2 with pageSize 10
        // skips 20 rows and returns rows 21 to 30.
        var articleList = await query.OrderBy(x => x.ArticleID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse
        {
            IsSuccess = true,
            Data = articleList.ToArticleIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total

        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var article = await _articleRepository.GetAsync(x => x.ArticleID == id, cancellationToken).FirstOrDefaultAsync();
            
            // An unknown id still gives a success response, with null Data.
            return new JsonResponse { IsSuccess = true, Data = article?.ToArticleIOModel() };
        }
        catch (Exception exception)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.UnhandledException, Message = exception.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(ArticleIOModel model, CancellationToken cancellationToken)
    {
        // A null model gives a null article, so nothing is written and the response carries null
        // Data.
        var article = model?.ToArticle() ;
        
        var loginUser = _currentContextService.GetCurrentUserName();

        if (article is not null)
        {
            // Local server time; both user fields get the same name.
            article.LastUpdate = DateTime.Now;
            article.LastUpdateUser = loginUser;
            article.LastUpdateLogOnUser = loginUser;
            
            await _articleRepository.UpdateAsync(article, cancellationToken: cancellationToken);
        }

        return new JsonResponse { IsSuccess = true, Data = article?.ArticleID };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _articleRepository.DeleteAsync(x => x.ArticleID == id, cancellationToken: cancellationToken);

        return new JsonResponse { IsSuccess = true };
    }

    public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
    {
        // Only articles that are not deactivated are offered for selection.
        var models = await _articleRepository.GetAsync(x => x.IsDeactivated == false, cancellationToken: cancellationToken).ToListAsync();

        return new JsonResponse { IsSuccess = true, Data = models?.ToArticleIOModel() };
    }
}
