/*
 * Exposes list, lookup, update and delete operations on price list records, wrapping each result
 * in a JsonResponse. Reads build a repository query that is counted, then returned whole or paged
 * by PriceListID. Writes stamp audit fields with the current user's name before updating.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class PriceListService : IPriceListService, IScopedDependency
{
  private readonly IRepository<PriceList> _priceListRepository;
  private readonly ICurrentContextService _currentContextService;

  public PriceListService(IRepository<PriceList> priceListRepository, ICurrentContextService currentContextService)
  {
    _priceListRepository = priceListRepository;
    _currentContextService = currentContextService;
  }

  public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
  {
    // The predicate selects every price list, and the count is taken before paging so TotalCount
    // covers all records, not just one page.
    var query = _priceListRepository.GetAsync(x => true, cancellationToken);
    var total = query.Count();
    // A pageSize of -1 turns paging off: all rows come back, PageIndex is 0 and PageSize equals
    // the total.
    if (pageSize == -1)
    {
      return new JsonResponse()
      {
        IsSuccess = true,
        Data = (await query.ToListAsync()).ToPriceListIOModel(),
        PageIndex = default,
        PageSize = total,
        TotalCount = total,
      };

    };
    // Sorting by PriceListID gives stable pages. For example, pageIndex 2 with pageSize 10 skips
    // 20 rows and returns rows 21–30.
    var data = await query.OrderBy(x => x.PriceListID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
    return new JsonResponse()
    {
      IsSuccess = true,
      Data = data.ToPriceListIOModel(),
      PageIndex = pageIndex,
      PageSize = pageSize,
      TotalCount = total
    };
  }

  public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
  {
    try {
      // Data is null when no record matches, and any exception becomes an InternalServerError
      // response that carries its message.
      var model = await _priceListRepository.GetAsync(x => x.PriceListID == id, cancellationToken).FirstOrDefaultAsync();
      return new JsonResponse()
      {
        IsSuccess = true,
        Data = model != null ? model.ToPriceListIOModel() : null,
      };
    }
    catch (Exception ex)
    {
      return new JsonResponse()
      {
        IsSuccess = false,
        ErrorCode=Core.Enums.ErrorCodes.InternalServerError,
        Message = ex.Message,
      };

    }
  }

  public async Task<JsonResponse> StoreAsync(PriceListIOModel model, CancellationToken cancellationToken)
  {
    // A null model gives a null entity, so the update is skipped but the call still reports
    // success with null Data.
    var pricelist = model?.ToPriceList();
    var user=_currentContextService.GetCurrentUserName();
    
    if (pricelist != null)
    {
      pricelist.LastUpdate = DateTime.Now;
      pricelist.LastUpdateUser = user;
      pricelist.LastUpdateLogOnUser=user;
      await _priceListRepository.UpdateAsync(pricelist,cancellationToken);
    }
    
    return new JsonResponse()
    {
      IsSuccess = true,
      Data = pricelist?.PriceListID,
    };
  }



  public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
  {
    // The response does not report how many rows matched the id.
    await _priceListRepository.DeleteAsync(x => x.PriceListID == id, cancellationToken);
    return new JsonResponse()
    {
      IsSuccess = true
    };
  }

  
}
