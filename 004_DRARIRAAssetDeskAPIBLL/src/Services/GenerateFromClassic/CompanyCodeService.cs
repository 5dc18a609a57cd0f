using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

/// <summary>
/// Company codes (accounting areas): master data, lists for grids and selection, and the next
/// free code.
/// </summary>
public class CompanyCodeService : ICompanyCodeService, IScopedDependency
{
    #region FIELDS
    private readonly IRepository<CompanyCode> _companyCodeRepository;
    private readonly ICurrentContextService _currentContextService;
    #endregion

    #region CTOR
    public CompanyCodeService(IRepository<CompanyCode> companyCodeRepository, ICurrentContextService currentContextService)
    {
        _companyCodeRepository = companyCodeRepository;
        _currentContextService = currentContextService;
    }
    #endregion

    #region METHODS
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0)
    {
        var query = _companyCodeRepository.GetAsync(x => true, cancellationToken);
        int total = query.Count();
        // A page size of -1 returns every row as page 0.
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (await query.ToListAsync(cancellationToken)).ToCompanyCodeIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        var list = await query.OrderBy(x => x.CompanyCodeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.ToCompanyCodeIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var companyCode = await _companyCodeRepository.GetAsync(x => x.CompanyCodeID == id, cancellationToken).Include(x => x.Country).FirstOrDefaultAsync(cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = companyCode == null ? null : ToFullInfo(companyCode)
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.InternalServerError,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// A code that another company code already has is refused (EC_UNIQUE_INDEX_PROBLEM).
    /// </summary>
    public async Task<JsonResponse> StoreAsync(CompanyCodeIOModel model, CancellationToken cancellationToken)
    {
        if (model == null)
        {
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
        if (await _companyCodeRepository.GetAsync(x => x.CompanyCodeCode == model.CompanyCodeCode && x.CompanyCodeID != model.CompanyCodeID, cancellationToken).AnyAsync(cancellationToken))
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.EC_UNIQUE_INDEX_PROBLEM
            };
        }
        var companyCode = model.ToCompanyCode();
        companyCode.LastUpdate = DateTime.Now;
        companyCode.LastUpdateUser = companyCode.LastUpdateLogOnUser = _currentContextService.GetCurrentUserName();
        await _companyCodeRepository.UpdateAsync(companyCode, cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = companyCode.CompanyCodeID
        };
    }

    /// <summary>
    /// A company code that other rows still refer to is not deleted (642, with its code and name).
    /// </summary>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            await _companyCodeRepository.DeleteAsync(x => x.CompanyCodeID == id, cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
        catch (Exception ex)
        {
            var name = await _companyCodeRepository.GetAsync(x => x.CompanyCodeID == id, x => x.CompanyCodeCode + " " + x.CompanyCodeName, cancellationToken).FirstOrDefaultAsync(cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.RelationShipDelete,
                Data = name ?? "",
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// The grid rows: every company code with its country's name.
    /// </summary>
    public async Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken)
    {
        var list = await _companyCodeRepository.GetAsync(x => true, cancellationToken).Include(x => x.Country).OrderBy(x => x.CompanyCodeCode).ToListAsync(cancellationToken);
        var table = list.Select(ToFullInfo).ToDataTable();
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = new RtReportExpandoDataResponseModel()
            {
                Data = table.ToListDynamic(),
                DicColumnTypeCode = table.ToDicTypeCode()
            }
        };
    }

    public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
    {
        var data = await _companyCodeRepository.GetAsync(x => true, cancellationToken).OrderBy(x => x.CompanyCodeCode)
            .Select(x => new CompanyCodeSelectListItem
            {
                CompanyCodeID = x.CompanyCodeID,
                CompanyCodeCode = x.CompanyCodeCode,
                CompanyCodeName = x.CompanyCodeName,
                CompanyCodeDescription = x.Description,
                CompanyCodeFullName = x.CompanyCodeCode + " " + x.CompanyCodeName,
                CountryID = x.CountryID
            }).ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = data
        };
    }

    /// <summary>
    /// One more than the highest numeric code, for example "7" after "006"; "1" when there is none.
    /// </summary>
    public async Task<JsonResponse> GetNextNumberAsync(CancellationToken cancellationToken)
    {
        var codes = await _companyCodeRepository.GetAsync(x => true, x => x.CompanyCodeCode, cancellationToken).ToListAsync(cancellationToken);
        var next = codes.Select(x => long.TryParse(x, out long number) ? number : 0).DefaultIfEmpty().Max() + 1;
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = next.ToString()
        };
    }

    public async Task<JsonResponse> GetCompanyCodesListAsync(CancellationToken cancellationToken)
    {
        var list = await _companyCodeRepository.GetAsync(x => true, cancellationToken).OrderBy(x => x.CompanyCodeCode).ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.ToCompanyCodeListIOModel()
        };
    }

    private static CompanyCodeIOModel ToFullInfo(CompanyCode companyCode)
    {
        var model = companyCode.ToCompanyCodeIOModel();
        model.CountryName = companyCode.Country?.CountryName ?? "";
        return model;
    }
    #endregion
}
