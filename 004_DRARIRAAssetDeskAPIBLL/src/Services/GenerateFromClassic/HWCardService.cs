/*
 * Serves network or adapter card records as JsonResponse envelopes through one injected
 * repository: a full or paged listing, a lookup by ID, the cards of one device with an optional
 * type filter, a store and a delete. The read paths build a predicate query, materialise it with
 * EF Core, map the entities through ToHWCardIOModel and wrap them. StoreAsync maps back with
 * ToHWCard before handing the entity to the repository. The repository field is the only shared
 * state.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class HWCardService : IHWCardService, IScopedDependency
{
    /// <summary>
    /// The single data source for all card reads and writes in this service.
    /// </summary>
    private readonly DRARIRA.AssetDesk.API.Core.Data.IRepository<HWCard> _hWCardRepository;

    public HWCardService(
        DRARIRA.AssetDesk.API.Core.Data.IRepository<HWCard> hWCardRepository

    )
    {
        _hWCardRepository = hWCardRepository;
    }

    /// <summary>
    /// Passing -1 as pageSize turns off paging: every row comes back, PageIndex is reported as 0
    /// and PageSize as the total. Otherwise the rows are ordered by HWCardID before Skip(pageSize *
    /// pageIndex), so pageIndex 0 with pageSize 25 gives the first 25 IDs. No exception is caught
    /// here, so failures propagate.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _hWCardRepository.GetAsync(x => true, cancellationToken);

        // The total is counted once, without paging, so clients can compute the page count. This
        // is a separate synchronous round trip.
        var total = query.Count();
        if (pageSize == -1)
        {
            var data = await query.ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToHWCardIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        var items = await query.OrderBy(x => x.HWCardID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse
        {
            IsSuccess = true,
            Data = items.ToHWCardIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    /// <summary>
    /// When no card has this ID, the result is still a success, with Data set to null. Exceptions
    /// become a failure response carrying ErrorCodes.Exception and the message.
    /// </summary>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var item = await _hWCardRepository.GetAsync(x => x.HWCardID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.ToHWCardIOModel()
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.Exception,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// If the model is null, nothing is written and the response is a success with null Data.
    /// Otherwise the ID is read back from the entity after UpdateAsync.
    /// </summary>
    public async Task<JsonResponse> StoreAsync(HWCardIOModel model, CancellationToken cancellationToken)
    {
        var item = model?.ToHWCard();
        if (item != null)
        {
            await _hWCardRepository.UpdateAsync(item, cancellationToken);
        }

        return new JsonResponse
        {
            IsSuccess = true,
            Data = item?.HWCardID
        };
    }

    /// <summary>
    /// Reports success whether or not a row with this ID existed.
    /// </summary>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _hWCardRepository.DeleteAsync(x => x.HWCardID == id, cancellationToken);
        return new JsonResponse
        {
            IsSuccess = true
        };
    }

    public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, string adaptertype, CancellationToken cancellationToken)
    {
        try
        {
            // The operator && binds tighter than ||, so a null adaptertype drops the type filter.
            // A non-null adaptertype keeps only rows whose Type is non-null and equal to it,
            // ignoring case: "ETHERNET" matches a stored "Ethernet". Both sides are compared after
            // ToLower, so case plays no part.
            var item = await _hWCardRepository.GetAsync(
                x => x.DeviceID == assetid && (adaptertype == null || x.Type != null &&  x.Type.ToLower() == adaptertype.ToLower()), cancellationToken).ToListAsync();
            var result = item?.ToHWCardIOModel();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.Exception,
                Message = ex.Message
            };
        }
    }
}
