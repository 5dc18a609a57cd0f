/*
 * Handles paged listing, lookup by ID, storing and deleting of PurchaseOrderItemDelivered records
 * through one injected repository, returning each outcome as a JsonResponse. Entities leaving the
 * service are converted with ToPurchaseOrderItemDeliveredIOModel. Incoming IO models are converted
 * with ToPurchaseOrderItemDelivered before reaching the repository. Beyond the repository field
 * there is no shared state, and the calls may come in any order.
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

public class PurchaseOrderItemDeliveredService : IPurchaseOrderItemDeliveredService, IScopedDependency
{
    /// <summary>
    /// Every operation of the service goes through this repository.
    /// </summary>
    private readonly IRepository<PurchaseOrderItemDelivered> _purchaseOrderItemDeliveredRepository;

    public PurchaseOrderItemDeliveredService(IRepository<PurchaseOrderItemDelivered> purchaseOrderItemDeliveredRepository)
    {
        _purchaseOrderItemDeliveredRepository = purchaseOrderItemDeliveredRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The predicate accepts all rows, so both branches below start from the full table.
        var source = _purchaseOrderItemDeliveredRepository.GetAsync(x => true,
            cancellationToken);
        // This counts the unpaged query, so TotalCount stays the same whichever page is requested.
        var count = source.Count();

        // A pageSize of -1 means "no paging": the whole set is loaded in one go and PageSize is
        // reported as the total count.
        if (pageSize == -1)
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await source.ToListAsync()).ToPurchaseOrderItemDeliveredIOModel(),
                PageIndex = 0,
                PageSize = count,
                TotalCount = count
            };

        // The rows are sorted by ID so that Skip and Take cut repeatable slices. For example,
        // pageIndex 0 with pageSize 25 returns the first 25 rows, and pageIndex 1 returns rows 26
        // to 50.
        var purchaseOrderItemDelivereds = await source.OrderBy(x => x.PurchaseOrderItemDeliveredID).Skip(pageSize * pageIndex).Take(pageSize)
            .ToListAsync();
        return new JsonResponse
        {
            IsSuccess = true,
            Data = purchaseOrderItemDelivereds.ToPurchaseOrderItemDeliveredIOModel(),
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
            // FirstOrDefaultAsync yields null for an unknown ID, and the response then succeeds
            // with null Data.
            var purchaseOrderItemDelivered = await _purchaseOrderItemDeliveredRepository
                .GetAsync(x => x.PurchaseOrderItemDeliveredID == id,
                    cancellationToken)
                .FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = purchaseOrderItemDelivered?.ToPurchaseOrderItemDeliveredIOModel()
            };
        }
        catch (Exception e)
        {
            // An error is returned as a response with InternalServerError and the exception
            // message instead of being thrown to the caller.
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.InternalServerError,
                Message = e.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(PurchaseOrderItemDeliveredIOModel model, CancellationToken cancellationToken)
    {
        // When the model is null the update is skipped, yet the response still reports success,
        // with null Data.
        var purchaseOrderItemDelivered = model?.ToPurchaseOrderItemDelivered();
        if (purchaseOrderItemDelivered != null) await _purchaseOrderItemDeliveredRepository.UpdateAsync(purchaseOrderItemDelivered, cancellationToken);
        return new JsonResponse
        {
            IsSuccess = true,
            Data = purchaseOrderItemDelivered?.PurchaseOrderItemDeliveredID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // The delete is driven by an ID predicate, and success is returned whether or not a row
        // was found.
        await _purchaseOrderItemDeliveredRepository.DeleteAsync(x => x.PurchaseOrderItemDeliveredID == id, cancellationToken);
        return new JsonResponse
        {
            IsSuccess = true
        };
    }
}
