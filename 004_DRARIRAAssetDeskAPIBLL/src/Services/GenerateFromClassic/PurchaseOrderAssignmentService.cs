/*
 * Lists, looks up, saves and deletes purchase order assignment records through a generic
 * repository, wrapping every result in a JsonResponse. Extension methods convert entities to and
 * from PurchaseOrderAssignmentIOModel, so callers work only with the IO model. Saves stamp the
 * record with the current time and the context user name, and both writes ask the repository to
 * save immediately.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class PurchaseOrderAssignmentService : IPurchaseOrderAssignmentService, IScopedDependency
{
    private readonly IRepository<PurchaseOrderAssignment> _purchaseOrderAssignmentRepository;
    /// <summary>
    /// Supplies the user name that StoreAsync writes into both audit user fields.
    /// </summary>
    private readonly ICurrentContextService _currentContextService;

    public PurchaseOrderAssignmentService(IRepository<PurchaseOrderAssignment> purchaseOrderAssignmentRepository, ICurrentContextService currentContextService)
    {
        _purchaseOrderAssignmentRepository = purchaseOrderAssignmentRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // One query serves both the count and the data, so TotalCount reflects every row whichever
        // page is requested; the count runs synchronously before the rows are fetched.
        var query = _purchaseOrderAssignmentRepository.GetAsync(x => true, cancellationToken, null);
        var total = query.Count();
        // A page size of -1 turns paging off: all rows come back in repository order, and the
        // response reports page 0 with a page size equal to the total.
        if (pageSize == -1)
        {
            return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToPurchaseOrderAssignmentIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        }
        // Ordering by ID keeps pages consistent between calls; pageIndex is zero-based, so
        // pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
        var purchaseorderassignmentend = await query.OrderBy(x => x.PurchaseOrderAssignmentID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse { IsSuccess = true, Data = purchaseorderassignmentend.ToPurchaseOrderAssignmentIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        // Only this method turns exceptions into a SERVER_ERROR response carrying the exception
        // message; an unknown ID is not an error and gives success with null Data.
        try
        {
            var purchaseorderassignment = await _purchaseOrderAssignmentRepository.GetAsync(x => x.PurchaseOrderAssignmentID == id, cancellationToken, null).FirstOrDefaultAsync();
            return new JsonResponse { IsSuccess = true, Data = purchaseorderassignment?.ToPurchaseOrderAssignmentIOModel() };
        }
        catch (Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.SERVER_ERROR, Message = ex.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(PurchaseOrderAssignmentIOModel model, CancellationToken cancellationToken)
    {
        // A null model gives a null entity, so nothing is written and the response is still a
        // success with null Data.
        var purchaseorderassignment = model?.ToPurchaseOrderAssignment();
        var username = _currentContextService.GetCurrentUserName();
        if(purchaseorderassignment != null)
        {
            // LastUpdate takes local server time, and both user fields receive the same context
            // user name.
            purchaseorderassignment.LastUpdate = DateTime.Now;
            purchaseorderassignment.LastUpdateUser = username;
            purchaseorderassignment.LastUpdateLogOnUser = username;

            await _purchaseOrderAssignmentRepository.UpdateAsync(purchaseorderassignment, cancellationToken, saveNow: true);
        }
        return new JsonResponse { IsSuccess = true, Data = purchaseorderassignment?.PurchaseOrderAssignmentID };
    }
        
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Deletes by predicate and reports success once the repository call completes, without
        // checking whether any row matched the ID.
        await _purchaseOrderAssignmentRepository.DeleteAsync(x => x.PurchaseOrderAssignmentID == id, cancellationToken, saveNow: true);
        return new JsonResponse { IsSuccess = true };
    }

}
