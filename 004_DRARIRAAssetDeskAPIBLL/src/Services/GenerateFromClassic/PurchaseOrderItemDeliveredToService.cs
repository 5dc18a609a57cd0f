/*
 * Provides paged reads, lookup by ID, store and delete for PurchaseOrderItemDeliveredTo records
 * over a single injected repository, with each result wrapped in a JsonResponse. Outgoing entities
 * pass through ToPurchaseOrderItemDeliveredToIOModel. The incoming IO model is turned into an
 * entity by ToPurchaseOrderItemDeliveredTo before it is written. The methods hold no state besides
 * the repository and can be called independently.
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

public class PurchaseOrderItemDeliveredToService : IPurchaseOrderItemDeliveredToService, IScopedDependency
{
    /// <summary>
    /// This repository is the only state the service holds; all reads and writes go through it.
    /// </summary>
    private readonly IRepository<PurchaseOrderItemDeliveredTo> _purchaseOrderItemDeliveredToRepository;

    public PurchaseOrderItemDeliveredToService(IRepository<PurchaseOrderItemDeliveredTo> purchaseOrderItemDeliveredToRepository)
    {
        _purchaseOrderItemDeliveredToRepository = purchaseOrderItemDeliveredToRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The predicate matches every row, so paging applies to the entire set.
        var source = _purchaseOrderItemDeliveredToRepository.GetAsync(x => true,
            cancellationToken);
        // The total is counted before Skip and Take, so it reflects all rows and not just the
        // current page.
        var count = source.Count();

        // Passing -1 as pageSize returns all rows unsorted, reporting PageIndex 0 and PageSize
        // equal to the total count.
        if (pageSize == -1)
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await source.ToListAsync()).ToPurchaseOrderItemDeliveredToIOModel(),
                PageIndex = 0,
                PageSize = count,
                TotalCount = count
            };

        // Sorting by ID keeps slices stable across requests. For example, pageIndex 3 with
        // pageSize 5 skips 15 rows and returns rows 16 to 20.
        var purchaseOrderItemDeliveredTos = await source.OrderBy(x => x.PurchaseOrderItemDeliveredToID).Skip(pageSize * pageIndex).Take(pageSize)
            .ToListAsync();
        return new JsonResponse
        {
            IsSuccess = true,
            Data = purchaseOrderItemDeliveredTos.ToPurchaseOrderItemDeliveredToIOModel(),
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
            // A missing record leaves Data null while IsSuccess is still true, so not-found shows
            // only as an empty Data.
            var purchaseOrderItemDeliveredTo = await _purchaseOrderItemDeliveredToRepository
                .GetAsync(x => x.PurchaseOrderItemDeliveredToID == id,
                    cancellationToken)
                .FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = purchaseOrderItemDeliveredTo?.ToPurchaseOrderItemDeliveredToIOModel()
            };
        }
        catch (Exception e)
        {
            // Exceptions from the lookup become a failed response with InternalServerError and the
            // exception message; no other method here catches exceptions.
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.InternalServerError,
                Message = e.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(PurchaseOrderItemDeliveredToIOModel model, CancellationToken cancellationToken)
    {
        // A null model produces no entity, so nothing is written and the response reports success
        // with null Data.
        var purchaseOrderItemDeliveredTo = model?.ToPurchaseOrderItemDeliveredTo();
        if (purchaseOrderItemDeliveredTo != null) await _purchaseOrderItemDeliveredToRepository.UpdateAsync(purchaseOrderItemDeliveredTo, cancellationToken);
        return new JsonResponse
        {
            IsSuccess = true,
            Data = purchaseOrderItemDeliveredTo?.PurchaseOrderItemDeliveredToID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Rows are removed by matching the ID, and success is reported whether or not anything
        // matched.
        await _purchaseOrderItemDeliveredToRepository.DeleteAsync(x => x.PurchaseOrderItemDeliveredToID == id, cancellationToken);
        return new JsonResponse
        {
            IsSuccess = true
        };
    }
}
