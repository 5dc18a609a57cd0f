/*
 * Serves purchase order event records over a generic repository: paged listing, single lookup by
 * ID, save and delete, each returned as a JsonResponse. Entities pass through
 * PurchaseOrderEventIOModel conversion extensions in both directions. On save, the record gets the
 * current time and the user name from the current context service before the repository writes it
 * with an immediate save.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class PurchaseOrderEventService : IPurchaseOrderEventService, IScopedDependency
{
    private readonly IRepository<PurchaseOrderEvent> _purchaseOrderEventRepository;
    /// <summary>
    /// Source of the user name stamped onto saved events.
    /// </summary>
    private readonly ICurrentContextService _currentContextService;

    public PurchaseOrderEventService(IRepository<PurchaseOrderEvent> purchaseOrderEventRepository, ICurrentContextService currentContextService)
    {
        _purchaseOrderEventRepository = purchaseOrderEventRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The unfiltered query is counted before paging, so TotalCount is the full row count in
        // both branches below.
        var query = _purchaseOrderEventRepository.GetAsync(x => true, cancellationToken, null);
        var total = query.Count();
        // -1 is the "everything" signal: no ordering or paging is applied, PageIndex is reported
        // as 0 and PageSize as the total.
        if (pageSize == -1)
        {
            return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToPurchaseOrderEventIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        }
        // Pages are taken in ID order with a zero-based index; for example pageIndex 0 and
        // pageSize 25 returns the first 25 events.
        var purchaseordereventend = await query.OrderBy(x => x.PurchaseOrderEventID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse { IsSuccess = true, Data = purchaseordereventend.ToPurchaseOrderEventIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        // Failures here come back as a SERVER_ERROR response with the exception message, while the
        // other methods let exceptions propagate to the caller.
        try
        {
            var purchaseorderevent = await _purchaseOrderEventRepository.GetAsync(x => x.PurchaseOrderEventID == id, cancellationToken, null).FirstOrDefaultAsync();
            return new JsonResponse { IsSuccess = true, Data = purchaseorderevent?.ToPurchaseOrderEventIOModel() };
        }
        catch (Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.SERVER_ERROR, Message = ex.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(PurchaseOrderEventIOModel model, CancellationToken cancellationToken)
    {
        // With a null model the update is skipped entirely, yet the response still reports success
        // with a null ID.
        var purchaseorderevent = model?.ToPurchaseOrderEvent();
        var username = _currentContextService.GetCurrentUserName();
        if (purchaseorderevent != null)
        {
            purchaseorderevent.LastUpdate = DateTime.Now;
            purchaseorderevent.LastUpdateUser = username;
            purchaseorderevent.LastUpdateLogOnUser = username;

            // saveNow: true asks the repository to commit as part of this call.
            await _purchaseOrderEventRepository.UpdateAsync(purchaseorderevent, cancellationToken, saveNow: true);
        }
        return new JsonResponse { IsSuccess = true, Data = purchaseorderevent?.PurchaseOrderEventID };
    }
        
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is returned regardless of whether the ID existed, as long as the delete call
        // does not throw.
        await _purchaseOrderEventRepository.DeleteAsync(x => x.PurchaseOrderEventID == id, cancellationToken, saveNow: true);
        return new JsonResponse { IsSuccess = true };
    }

}
