/*
 * Serves contract payment plan records through an injected repository and wraps every result in a
 * JsonResponse. Paged listing, lookup by ID, delete and store work on the repository's query and
 * its UpdateAsync, with each stored entity stamped with the current time and the current user's
 * name. Listing the plans of one contract instead calls a stored procedure with the contract ID
 * and maps the returned table straight to IO models. Only GetByIdAsync catches exceptions; the
 * other methods let them propagate.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class ContractPaymentPlanService : IContractPaymentPlanService, IScopedDependency
{
    private readonly IRepository<ContractPaymentPlan> _contractPaymentPlanRepository;
    private readonly ICurrentContextService _currentContextService;

    public ContractPaymentPlanService(IRepository<ContractPaymentPlan> contractPaymentPlanRepository,
        ICurrentContextService currentContextService)
    {
        _contractPaymentPlanRepository = contractPaymentPlanRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The always-true predicate selects all plans, and the total is counted before any paging
        // so TotalCount describes the full set.
        var query = _contractPaymentPlanRepository.GetAsync(x => true, cancellationToken);

        var total = query.Count();

        // A pageSize of -1 returns the whole set with PageIndex 0 and PageSize equal to the total:
        // for 12 plans, PageSize and TotalCount are both 12.
        if (pageSize == -1)
        {

            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToContractPaymentPlanIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // Sorting by ID keeps page boundaries stable; pages are zero-based, so pageIndex 1 with
        // pageSize 25 skips 25 and returns plans 26 to 50.
        var lstContractPaymentPlan = await query.OrderBy(x => x.ContractPaymentPlanID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        
        return new JsonResponse
        {
            IsSuccess = true,
            Data = lstContractPaymentPlan.ToContractPaymentPlanIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        // An unknown ID gives success with null Data; exceptions become IsSuccess false with
        // ErrorCode EXCEPTION and the exception message.
        try
        {
            var contractPaymentPlan = await _contractPaymentPlanRepository
                .GetAsync(x => x.ContractPaymentPlanID == id, cancellationToken)
                .FirstOrDefaultAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = contractPaymentPlan?.ToContractPaymentPlanIOModel()
            };
        }
        catch (Exception e)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.EXCEPTION,
                Message = e.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(ContractPaymentPlanIOModel model, CancellationToken cancellationToken)
    {
        // A null model maps to null, which skips the update and returns success with null Data.
        var contractpaymentplan = model?.ToContractPaymentPlan();

        var username = _currentContextService.GetCurrentUserName();

        if (contractpaymentplan != null)
        {
            // The one user name fills both LastUpdateUser and LastUpdateLogOnUser, and LastUpdate
            // takes local time from DateTime.Now.
            contractpaymentplan.LastUpdate = DateTime.Now;
            contractpaymentplan.LastUpdateUser = username;
            contractpaymentplan.LastUpdateLogOnUser = username;

            await _contractPaymentPlanRepository.UpdateAsync(contractpaymentplan, cancellationToken);
        }

        // Data returns the plan's ContractPaymentPlanID as it stands after UpdateAsync.
        return new JsonResponse {IsSuccess = true, Data = contractpaymentplan?.ContractPaymentPlanID};
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is reported whether or not a plan with this ID existed.
        await _contractPaymentPlanRepository.DeleteAsync(x => x.ContractPaymentPlanID == id, cancellationToken);

        return new JsonResponse {IsSuccess = true};
    }

    public async Task<JsonResponse> GetByContractIdAsync(long contractid, CancellationToken cancellationToken)
    {
        // The contract ID is passed as the @ContractID parameter of the stored procedure below.
        List<SqlParameter> parameters = new()
        {
            new SqlParameter("@ContractID", contractid)
        };

        // Unlike the other reads, this one goes through a named stored procedure rather than the
        // repository's query, so its filtering and column set are defined in the database.
        var dt = await _contractPaymentPlanRepository.ExecuteFromStoredProcedure("ADW_ContractManagement_Contract_ContractPaymentPlan_SelectCommand", parameters.ToArray());


        // The table is converted row by row into ContractPaymentPlanIOModel objects with the
        // ToList extension, without passing through the entity mapping.
        return new JsonResponse
        {
            IsSuccess = true,
            Data = dt.ToList<ContractPaymentPlanIOModel>()
        };
    }

    /// <summary>
    /// Each plan in the list is stamped and updated in turn, awaiting each call before the next. A
    /// null or empty list still returns success without touching the repository.
    /// </summary>
    public async Task<JsonResponse> StoreAsync(List<ContractPaymentPlanIOModel> lstModel, CancellationToken cancellationToken)
    {
        var lstcontractpaymentplan = lstModel?.ToContractPaymentPlan();

        var username = _currentContextService.GetCurrentUserName();

        if (lstcontractpaymentplan != null)
        {
            if (lstcontractpaymentplan.Count > 0)
            {
                foreach (var contractpaymentplan in lstcontractpaymentplan)
                {
                    contractpaymentplan.LastUpdate = DateTime.Now;
                    contractpaymentplan.LastUpdateUser = username;
                    contractpaymentplan.LastUpdateLogOnUser = username;

                    await _contractPaymentPlanRepository.UpdateAsync(contractpaymentplan, cancellationToken);
                }
            }            
        }

        return new JsonResponse { IsSuccess = true };
    }
}
