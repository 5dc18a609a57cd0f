/*
 * Serves currency records through paged listing, lookup by ID, update and delete, and it also
 * offers an unpaged full list, each wrapped in a JsonResponse. Queries come from the repository
 * and are counted, paged or materialized with EF Core. Extension methods map between Currency
 * entities and CurrencyIOModel.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class CurrencyService : ICurrencyService, IScopedDependency
{
    private readonly IRepository<Currency> _currencyRepository;

    public CurrencyService(IRepository<Currency> currencyRepository)
    {
        _currencyRepository = currencyRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var currency = _currencyRepository.GetAsync(x => true, cancellationToken); // IQueryable   
        // The count is taken over all currencies before paging, so TotalCount does not depend on
        // pageIndex or pageSize.
        var total = currency.Count();

        // A pageSize of -1 returns every currency as one page, with PageIndex 0 and PageSize set
        // to the total.
        if (pageSize == -1)
            return new JsonResponse { IsSuccess = true, Data = (await currency.ToListAsync()).ToCurrencyIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };

        // Ordering by CurrencyID keeps the pages stable; pageIndex 3 with pageSize 25 skips 75
        // rows and returns up to 25.
        var data = await currency.OrderBy(x => x.CurrencyID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse { IsSuccess = true, Data = data.ToCurrencyIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // An id with no match yields null, which gives a successful response with Data null.
            var currency = await _currencyRepository.GetAsync(x => x.CurrencyID == id, cancellationToken).FirstOrDefaultAsync();
            var model  = currency?.ToCurrencyIOModel();

            return new JsonResponse { IsSuccess = true, Data = model };
        }
        catch (Exception ex)
        {
            // A lookup exception turns into a failed response carrying its message.
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.Exception, Message = ex.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(CurrencyIOModel model, CancellationToken cancellationToken)
    {
        var currency = model?.ToCurrency();

            // A null model skips the update entirely, and the success response then carries a null
            // ID.
            if (currency != null)
            {
                // Only the LastUpdate timestamp is set, in local time, before the repository
                // update.
                currency.LastUpdate = DateTime.Now;
                await _currencyRepository.UpdateAsync(currency, cancellationToken, true);
            }

            return new JsonResponse { IsSuccess = true, Data = currency?.CurrencyID };
        }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // The response does not show whether any currency matched the id.
        await _currencyRepository.DeleteAsync(x => x.CurrencyID == id, cancellationToken, true);
        return new JsonResponse { IsSuccess = true };
    }

    public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
    {
        // Returns every currency mapped to the IO model with no ordering, paging or total count;
        // unlike GetAsync, it omits the page fields.
        IList<CurrencyIOModel> list = (await _currencyRepository.GetAsync(x => true, cancellationToken).ToListAsync()).ToCurrencyIOModel();

        return new JsonResponse { IsSuccess = true, Data = list };
    }
}
