/*
 * Serves list, single-item, save and delete requests for purchase offer event text records, and
 * answers each with a JsonResponse built from the injected repository's results. Unlike the other
 * two services here, saving stamps only LastUpdate, because no current-user context is injected
 * and there are no user fields to fill. Listing counts every row before paging, so TotalCount
 * covers the whole table.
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

public class PurchaseOfferEventTextService : IPurchaseOfferEventTextService, IScopedDependency
{
    private readonly IRepository<PurchaseOfferEventText> _purchaseOfferEventTextRepository;

    public PurchaseOfferEventTextService(IRepository<PurchaseOfferEventText> purchaseOfferEventTextRepository)
    {
        _purchaseOfferEventTextRepository = purchaseOfferEventTextRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var queryable = _purchaseOfferEventTextRepository.GetAsync(x => true, cancellationToken);
        var total = queryable.Count();
        // A pageSize of -1 turns paging off: no OrderBy is applied, all rows come back, PageIndex
        // is 0 and PageSize is set to the total.
        if (pageSize == -1)
        {
            return new JsonResponse{IsSuccess = true, Data = (await queryable.ToListAsync()).ToPurchaseOfferEventTextIOModel(), PageIndex = 0, PageSize = total, TotalCount = total};
        }
        // Pages are zero-based and ordered by PurchaseOfferEventTextID; pageIndex 1 with pageSize
        // 25 skips 25 rows and returns rows 26 to 50.
        return new JsonResponse{IsSuccess = true, Data = (await queryable.OrderBy(x => x.PurchaseOfferEventTextID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToPurchaseOfferEventTextIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total};
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var item = await _purchaseOfferEventTextRepository.GetAsync(x => x.PurchaseOfferEventTextID == id, cancellationToken).FirstOrDefaultAsync();
            // No match yields success with null Data; NOT_FIND is returned only when the query
            // throws.
            return new JsonResponse{IsSuccess = true, Data = item?.ToPurchaseOfferEventTextIOModel()};
        }
        catch (Exception ex)
        {
            return new JsonResponse{IsSuccess = false, ErrorCode = ErrorCodes.NOT_FIND, Message = ex.Message};
        }
    }

    public async Task<JsonResponse> StoreAsync(PurchaseOfferEventTextIOModel model, CancellationToken cancellationToken)
    {
        var purchaseoffereventtext = model?.ToPurchaseOfferEventText();
        // A null model skips the repository call but still reports success, with null Data.
        if(purchaseoffereventtext != null)
        {
            purchaseoffereventtext.LastUpdate = DateTime.Now;
            await _purchaseOfferEventTextRepository.UpdateAsync(purchaseoffereventtext, cancellationToken, true);
        }
        return new JsonResponse{IsSuccess = true, Data = purchaseoffereventtext?.PurchaseOfferEventTextID};
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Deletes by a predicate on the ID. The response does not depend on how many rows matched.
        await _purchaseOfferEventTextRepository.DeleteAsync(x => x.PurchaseOfferEventTextID == id, cancellationToken, true);
        return new JsonResponse {IsSuccess = true};
    }
}
