/*
 * Serves list, single-record, store and delete operations for PurchaseOrderItemBudget records
 * through one injected repository, wrapping every result in a JsonResponse. Reads query the
 * repository and map entities to IO models with ToPurchaseOrderItemBudgetIOModel. Writes map the
 * incoming IO model back to an entity first. The methods share only the repository field and need
 * no set call order.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class PurchaseOrderItemBudgetService : IPurchaseOrderItemBudgetService, IScopedDependency
{
    /// <summary>
    /// This is the service's only state, and each method reads or writes through it.
    /// </summary>
    private readonly IRepository<PurchaseOrderItemBudget> _purchaseOrderItemBudgetRepository;

    public PurchaseOrderItemBudgetService(IRepository<PurchaseOrderItemBudget> purchaseOrderItemBudgetRepository)
    {
        _purchaseOrderItemBudgetRepository = purchaseOrderItemBudgetRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The always-true predicate selects every row, so the paging below works over the whole
        // set.
        var source = _purchaseOrderItemBudgetRepository.GetAsync(x => true,
            cancellationToken);
        // The count is taken before paging, so TotalCount reports all rows rather than the size of
        // the returned page.
        var count = source.Count();

        // A pageSize of -1 returns every row, unsorted, as one page, with PageIndex 0 and PageSize
        // set to the row count.
        if (pageSize == -1)
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await source.ToListAsync()).ToPurchaseOrderItemBudgetIOModel(),
                PageIndex = 0,
                PageSize = count,
                TotalCount = count
            };

        // Ordering by ID keeps pages consistent from one call to the next. For example, pageIndex
        // 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
        var purchaseOrderItemBudgets = await source.OrderBy(x => x.PurchaseOrderItemBudgetID).Skip(pageSize * pageIndex).Take(pageSize)
            .ToListAsync();
        return new JsonResponse
        {
            IsSuccess = true,
            Data = purchaseOrderItemBudgets.ToPurchaseOrderItemBudgetIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = count
        };
    }

    public async Task<JsonResponse> GetByIdAsync(
        long id,
        CancellationToken cancellationToken)
    {
        try
        {
            // An unknown ID gives null Data while IsSuccess stays true, so callers detect
            // not-found by checking Data.
            var purchaseOrderItemBudget = await _purchaseOrderItemBudgetRepository
                .GetAsync(x => x.PurchaseOrderItemBudgetID == id,
                    cancellationToken)
                .FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = purchaseOrderItemBudget?.ToPurchaseOrderItemBudgetIOModel()
            };
        }
        catch (Exception e)
        {
            // This method turns exceptions into a failure response carrying the exception message;
            // the other methods let exceptions propagate.
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.InternalServerError,
                Message = e.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(PurchaseOrderItemBudgetIOModel model, CancellationToken cancellationToken)
    {
        var purchaseOrderItemBudget = model?.ToPurchaseOrderItemBudget();
        // A null model produces a null entity, so the update is skipped and the response still
        // reports success, with null Data.
        if (purchaseOrderItemBudget != null) await _purchaseOrderItemBudgetRepository.UpdateAsync(purchaseOrderItemBudget, cancellationToken);
        return new JsonResponse
        {
            IsSuccess = true,
            Data = purchaseOrderItemBudget?.PurchaseOrderItemBudgetID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // The delete matches on ID, and success is reported without checking whether any row
        // matched.
        await _purchaseOrderItemBudgetRepository.DeleteAsync(x => x.PurchaseOrderItemBudgetID == id, cancellationToken);
        return new JsonResponse
        {
            IsSuccess = true
        };
    }
}
