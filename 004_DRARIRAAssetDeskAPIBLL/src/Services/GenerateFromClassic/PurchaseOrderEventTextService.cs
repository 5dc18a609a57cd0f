/*
 * Provides paged listing, lookup by ID, save and delete for purchase order event text records,
 * converting to and from PurchaseOrderEventTextIOModel and wrapping results in JsonResponse.
 * Unlike its sibling services it has no current-context dependency, so a save stamps only
 * LastUpdate and leaves the user fields as mapped from the model. Writes are committed immediately
 * through the repository.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class PurchaseOrderEventTextService : IPurchaseOrderEventTextService, IScopedDependency
{
    private readonly IRepository<PurchaseOrderEventText> _purchaseOrderEventTextRepository;

    public PurchaseOrderEventTextService(IRepository<PurchaseOrderEventText> purchaseOrderEventTextRepository)
    {
        _purchaseOrderEventTextRepository = purchaseOrderEventTextRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // Counting the same query first keeps TotalCount equal to all rows, independent of page
        // size or index.
        var query = _purchaseOrderEventTextRepository.GetAsync(x => true, cancellationToken, null);
        var total = query.Count();
        // When pageSize is -1 the full set is returned unordered, with PageIndex 0 and PageSize
        // set to the total.
        if (pageSize == -1)
        {
            return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToPurchaseOrderEventTextIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        }
        // Zero-based paging over ID order: pageIndex 1 with pageSize 50 skips 50 rows and returns
        // rows 51 to 100.
        var purchaseordereventtextend = await query.OrderBy(x => x.PurchaseOrderEventTextID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse { IsSuccess = true, Data = purchaseordereventtextend.ToPurchaseOrderEventTextIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        // Exceptions are converted into a SERVER_ERROR response with the exception message; a
        // missing ID yields success with null Data.
        try
        {
            var purchaseordereventtext = await _purchaseOrderEventTextRepository.GetAsync(x => x.PurchaseOrderEventTextID == id, cancellationToken, null).FirstOrDefaultAsync();
            return new JsonResponse { IsSuccess = true, Data = purchaseordereventtext?.ToPurchaseOrderEventTextIOModel() };
        }
        catch (Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.SERVER_ERROR, Message = ex.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(PurchaseOrderEventTextIOModel model, CancellationToken cancellationToken)
    {
        var purchaseordereventtext = model?.ToPurchaseOrderEventText();
        // A null model skips the write, and the response still reports success with a null ID.
        if(purchaseordereventtext != null)
        {
            // Only the timestamp is set here, using local server time.
            purchaseordereventtext.LastUpdate = DateTime.Now;

            await _purchaseOrderEventTextRepository.UpdateAsync(purchaseordereventtext, cancellationToken, saveNow: true);
        }
        return new JsonResponse { IsSuccess = true, Data = purchaseordereventtext?.PurchaseOrderEventTextID };
    }
        
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Reports success whenever the repository delete completes, even if no row had the given
        // ID.
        await _purchaseOrderEventTextRepository.DeleteAsync(x => x.PurchaseOrderEventTextID == id, cancellationToken, saveNow: true);
        return new JsonResponse { IsSuccess = true };
    }

}
