/*
 * Serves list, single-item, save and delete requests for purchase offer event records, and wraps
 * each result in a JsonResponse. Every method works through the injected repository. Saving also
 * stamps the record with the current time and with the user name taken from the context service.
 * Listing counts every row first, then returns either the whole set or one page ordered by ID, so
 * callers get TotalCount either way.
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

public class PurchaseOfferEventService : IPurchaseOfferEventService, IScopedDependency
{
    private readonly IRepository<PurchaseOfferEvent> _purchaseOfferEventRepository;
    private readonly ICurrentContextService _currentContextService;

    public PurchaseOfferEventService(IRepository<PurchaseOfferEvent> purchaseOfferEventRepository, ICurrentContextService currentContextService)
    {
        _purchaseOfferEventRepository = purchaseOfferEventRepository;
        _currentContextService = currentContextService;
    }

    /// <summary>
    /// A pageSize of -1 turns paging off: all rows are returned and PageSize reports the total.
    /// Otherwise pageIndex is zero-based; with pageIndex 2 and pageSize 10, rows are ordered by
    /// PurchaseOfferEventID, 20 are skipped and rows 21 to 30 come back.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var queryable = _purchaseOfferEventRepository.GetAsync(x => true, cancellationToken);
        // The count runs on the unpaged query, so TotalCount is the full row count, not the page
        // size.
        var total = queryable.Count();
        if (pageSize == -1)
        {
            return new JsonResponse{IsSuccess = true, Data = (await queryable.ToListAsync()).ToPurchaseOfferEventIOModel(), PageIndex = 0, PageSize = total, TotalCount = total};
        }
        return new JsonResponse{IsSuccess = true, Data = (await queryable.OrderBy(x => x.PurchaseOfferEventID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToPurchaseOfferEventIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total};
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var item = await _purchaseOfferEventRepository.GetAsync(x => x.PurchaseOfferEventID == id, cancellationToken).FirstOrDefaultAsync();
            // A missing ID is not an error here: the response succeeds with null Data. Only a
            // thrown exception yields NOT_FIND with the exception's message.
            return new JsonResponse{IsSuccess = true, Data = item?.ToPurchaseOfferEventIOModel()};
        }
        catch (Exception ex)
        {
            return new JsonResponse{IsSuccess = false, ErrorCode = ErrorCodes.NOT_FIND, Message = ex.Message};
        }
    }

    public async Task<JsonResponse> StoreAsync(PurchaseOfferEventIOModel model, CancellationToken cancellationToken)
    {
        var purchaseofferevent = model?.ToPurchaseOfferEvent();
        var user = _currentContextService.GetCurrentUserName();
        // A null model gives a null entity, so nothing is saved and the response still succeeds
        // with null Data.
        if(purchaseofferevent != null)
        {
            purchaseofferevent.LastUpdate = DateTime.Now;
            purchaseofferevent.LastUpdateUser = user;
            purchaseofferevent.LastUpdateLogOnUser = user;
            await _purchaseOfferEventRepository.UpdateAsync(purchaseofferevent, cancellationToken, true);
        }
        return new JsonResponse{IsSuccess = true, Data = purchaseofferevent?.PurchaseOfferEventID};
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _purchaseOfferEventRepository.DeleteAsync(x => x.PurchaseOfferEventID == id, cancellationToken, true);
        return new JsonResponse {IsSuccess = true};
    }
}
