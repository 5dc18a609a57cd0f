/*
 * Provides list, lookup, store and delete operations for contract mobile records through an
 * injected repository, and wraps every result in a JsonResponse. Reads take the repository's
 * query, optionally narrow or page it, and map the entities to IO models with
 * ToContractMobileIOModel. Writes go the other way: IO models become entities, get stamped with
 * the current time and the user name from the current-context service, and are handed to the
 * repository's UpdateAsync. Only GetByIdAsync turns exceptions into a failure response; the other
 * methods let them propagate.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class ContractMobileService : IContractMobileService, IScopedDependency
{
    private readonly IRepository<ContractMobile> _contractMobileRepository;
    private readonly ICurrentContextService _currentContextService;
    private readonly IRepository<Employee> _employeeRepository;

    public ContractMobileService(IRepository<ContractMobile> contractMobileRepository,
        ICurrentContextService currentContextService, IRepository<Employee> employeeRepository)
    {
        _contractMobileRepository = contractMobileRepository;
        _currentContextService = currentContextService;
        _employeeRepository = employeeRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The always-true predicate selects every record, and the count is taken before paging so
        // TotalCount covers the whole set, not just one page.
        var query = _contractMobileRepository.GetAsync(x => true, cancellationToken);

        var total = query.Count();

        // A pageSize of -1 returns every record unpaged and reports the row count as the page
        // size: with 37 rows, PageIndex is 0 and PageSize and TotalCount are both 37.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToContractMobileIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // Ordering by ID keeps pages stable between calls, and pageIndex is zero-based: pageIndex
        // 2 with pageSize 10 skips 20 and takes rows 21 to 30.
        var lstContractMobile = await query.OrderBy(x => x.ContractMobileID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        
        return new JsonResponse
        {
            IsSuccess = true,
            Data = lstContractMobile.ToContractMobileIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        // A missing ID still counts as success, with null Data; only an exception gives IsSuccess
        // false and carries the exception message.
        try
        {
            var contractMobile = await _contractMobileRepository
                .GetAsync(x => x.ContractMobileID == id, cancellationToken)
                .FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = contractMobile?.ToContractMobileIOModel()
            };
        }
        catch (Exception e)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.EXCEPTION,
                Message = e.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(ContractMobileIOModel model, CancellationToken cancellationToken)
    {
        // A null model gives a null entity, so nothing is stored, yet the response still reports
        // success with null Data.
        var contractmobile = model?.ToContractMobile();

        // The same user name goes into both LastUpdateUser and LastUpdateLogonUser.
        var username = _currentContextService.GetCurrentUserName();

        if (contractmobile != null)
        {
            contractmobile.LastUpdate = DateTime.Now;
            contractmobile.LastUpdateUser = username;
            contractmobile.LastUpdateLogonUser = username;

            await _contractMobileRepository.UpdateAsync(contractmobile, cancellationToken);
        }


        // Data holds the entity's ContractMobileID as it stands after the update call.
        return new JsonResponse {IsSuccess = true, Data = contractmobile?.ContractMobileID};
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // The response reports success without saying whether any row matched the ID.
        await _contractMobileRepository.DeleteAsync(x => x.ContractMobileID == id, cancellationToken);

        return new JsonResponse {IsSuccess = true};
    }

    public async Task<JsonResponse> GetByContractIdAsync(long contractID, CancellationToken cancellationToken)
    {
        // Include eager-loads each record's related Employee in the same query.
        var lstContractMobile = await _contractMobileRepository.GetAsync(x => x.ContractID == contractID, cancellationToken)
            .Include(x => x.Employee)
            .ToListAsync(cancellationToken);

        return new JsonResponse
        {
            IsSuccess = true,
            Data = lstContractMobile.ToContractMobileIOModel()
        };
    }

/// <summary>
/// In the batch overload, each entity gets its own DateTime.Now stamp and is updated one at a time,
/// in list order. A null or empty list stores nothing but still reports success.
/// </summary>
public async Task<JsonResponse> StoreAsync(List<ContractMobileIOModel> lstModel, CancellationToken cancellationToken)
{
    var lstContractMobile = lstModel?.ToContractMobile();
    
    var username = _currentContextService.GetCurrentUserName();

    if (lstContractMobile != null)
    {
        if (lstContractMobile.Count > 0)
        {
            foreach (var contractMobile in lstContractMobile)
            {
                contractMobile.LastUpdate = DateTime.Now;
                contractMobile.LastUpdateUser = username;
                contractMobile.LastUpdateLogonUser = username;
                await _contractMobileRepository.UpdateAsync(contractMobile, cancellationToken);
            }
        }
    }

    return new JsonResponse { IsSuccess = true };
}

}
