/*
 * Serves list, single-item, save and delete requests for purchase offer item records through the
 * injected repository, and returns every result as a JsonResponse. Saving converts the incoming IO
 * model to an entity, stamps the current time and the context service's user name into the audit
 * fields, and passes the entity to the repository's UpdateAsync. Listing reads the total row count
 * before paging, so TotalCount is the full row count in both branches.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;


namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class PurchaseOfferItemService : IPurchaseOfferItemService, IScopedDependency
{
    private readonly IRepository<PurchaseOfferItem> _purchaseOfferItemRepository;
    private readonly ICurrentContextService _currentContextService;

    public PurchaseOfferItemService(IRepository<PurchaseOfferItem> purchaseOfferItemRepository, ICurrentContextService currentContextService)
    {
        _purchaseOfferItemRepository = purchaseOfferItemRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var queryable = _purchaseOfferItemRepository.GetAsync(x => true, cancellationToken);
        var total = queryable.Count();
        // A pageSize of -1 returns every row as one page, with PageIndex 0 and PageSize equal to
        // the total. Any other value pages by PurchaseOfferItemID; for example, pageIndex 0 and
        // pageSize 50 return the 50 lowest IDs.
        if (pageSize == -1)
        {
            return new JsonResponse{IsSuccess = true, Data = (await queryable.ToListAsync()).ToPurchaseOfferItemIOModel(), PageIndex = 0, PageSize = total, TotalCount = total};
        }
        return new JsonResponse{IsSuccess = true, Data = (await queryable.OrderBy(x => x.PurchaseOfferItemID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToPurchaseOfferItemIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total};
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // FirstOrDefaultAsync gives null rather than throwing when the ID is absent, so that
            // case counts as a success with null Data. The catch handles only query failures.
            var item = await _purchaseOfferItemRepository.GetAsync(x => x.PurchaseOfferItemID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse{IsSuccess = true, Data = item?.ToPurchaseOfferItemIOModel()};
        }
        catch (Exception ex)
        {
            return new JsonResponse{IsSuccess = false, ErrorCode = ErrorCodes.NOT_FIND, Message = ex.Message};
        }
    }

    public async Task<JsonResponse> StoreAsync(PurchaseOfferItemIOModel model, CancellationToken cancellationToken)
    {
        var purchaseofferitem = model?.ToPurchaseOfferItem();
        // The user name is read even when the model is null. Both audit user fields get the same
        // value.
        var user = _currentContextService.GetCurrentUserName();
        if(purchaseofferitem != null)
        {
            purchaseofferitem.LastUpdate = DateTime.Now;
            purchaseofferitem.LastUpdateUser = user;
            purchaseofferitem.LastUpdateLogOnUser = user;
            await _purchaseOfferItemRepository.UpdateAsync(purchaseofferitem, cancellationToken, true);
        }
        return new JsonResponse{IsSuccess = true, Data = purchaseofferitem?.PurchaseOfferItemID};
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _purchaseOfferItemRepository.DeleteAsync(x => x.PurchaseOfferItemID == id, cancellationToken, true);
        return new JsonResponse {IsSuccess = true};
    }
}
