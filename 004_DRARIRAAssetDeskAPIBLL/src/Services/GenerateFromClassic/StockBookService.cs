/*
 * Serves StockBook records as JsonResponse results through one injected repository: a paged list,
 * a lookup by ID, a store and a delete. Before writing, storing also stamps the entity with the
 * current time and with the user name from the current-context service. Only the ID lookup catches
 * exceptions.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class StockBookService : IStockBookService, IScopedDependency
{
    private readonly IRepository<StockBook> _stockBookRepository;
    private readonly ICurrentContextService _currentContextService;

    public StockBookService(IRepository<StockBook> stockBookRepository, ICurrentContextService currentContextService)
    {
        _stockBookRepository = stockBookRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _stockBookRepository.GetAsync(x => true, cancellationToken);

        // Counted on the unpaged query so TotalCount is the full table size.
        int total = query.Count();

        // A page size of -1 returns the whole table unordered, with PageSize equal to the total.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToStockBookIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // Pages are zero-based and in StockBookID order, so pageIndex 3 with pageSize 20 skips 60
        // rows.
        var list = await query.OrderBy(x => x.StockBookID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse
        {
            IsSuccess = true,
            Data = list.ToStockBookIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {

            // When nothing matches, the response succeeds with null Data, and exceptions become an
            // internal server error below.
            var stockbook = await _stockBookRepository.GetAsync(x => x.StockBookID == id, cancellationToken).FirstOrDefaultAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = stockbook?.ToStockBookIOModel()
            };
        }
        catch (Exception exc)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.InternalServerError,
                Message = exc.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(StockBookIOModel model, CancellationToken cancellationToken)
    {
        var stockbook = model?.ToStockBook();
        // The user name is read before the null check, so it is fetched even when nothing gets
        // stored.
        var loggedUser = _currentContextService.GetCurrentUserName();
        if (stockbook is not null)
        {
            // These audit fields are overwritten with local server time and the current user,
            // replacing whatever the model carried.
            stockbook.LastUpdate = DateTime.Now;
            stockbook.LastUpdateUser = loggedUser;
            stockbook.LastUpdateLogOnUser = loggedUser;
            await _stockBookRepository.UpdateAsync(stockbook, cancellationToken);
        }

        return new JsonResponse
        {
            IsSuccess = true,
            Data = (object?)stockbook?.StockBookID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is reported whether or not a matching row existed.
        await _stockBookRepository.DeleteAsync(x => x.StockBookID == id, cancellationToken);

        return new JsonResponse { IsSuccess = true };
    }
}
