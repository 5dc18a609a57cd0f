using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

/// <summary>
/// Vendor master data, with its company code, country and terms of payment shown by name.
/// </summary>
public class VendorService : IVendorService, IScopedDependency
{
    #region FIELDS
    private readonly IRepository<Vendor> _vendorRepository;
    private readonly ICurrentContextService _currentContextService;
    #endregion

    #region CTOR
    public VendorService(IRepository<Vendor> vendorRepository, ICurrentContextService currentContextService)
    {
        _vendorRepository = vendorRepository;
        _currentContextService = currentContextService;
    }
    #endregion

    #region METHODS
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _vendorRepository.GetAsync(x => true, cancellationToken).Include(x => x.Country);
        int total = query.Count();
        // A page size of -1 returns every row as page 0.
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (await query.ToListAsync(cancellationToken)).ToVendorIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        var list = await query.OrderBy(x => x.VendorID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.ToVendorIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var list = await GetFullInfoAsync(x => x.VendorID == id, cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = list.FirstOrDefault()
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
    /// With NameByNumberGenerator the vendor gets the next free number. A number that another
    /// vendor already has is refused (EC_UNIQUE_INDEX_PROBLEM).
    /// </summary>
    public async Task<JsonResponse> StoreAsync(VendorIOModel model, CancellationToken cancellationToken)
    {
        if (model == null)
        {
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
        if (model.NameByNumberGenerator)
        {
            var numbers = await _vendorRepository.GetAsync(x => true, x => x.VendorNumber, cancellationToken).ToListAsync(cancellationToken);
            model.VendorNumber = (numbers.Select(x => long.TryParse(x, out long number) ? number : 0).DefaultIfEmpty().Max() + 1).ToString();
        }
        if (await _vendorRepository.GetAsync(x => x.VendorNumber == model.VendorNumber && x.VendorID != model.VendorID, cancellationToken).AnyAsync(cancellationToken))
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.EC_UNIQUE_INDEX_PROBLEM
            };
        }
        var vendor = model.ToVendor();
        vendor.LastUpdate = DateTime.Now;
        vendor.LastUpdateUser = vendor.LastUpdateLogOnUser = _currentContextService.GetCurrentUserName();
        await _vendorRepository.UpdateAsync(vendor, cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = vendor.VendorID
        };
    }

    /// <summary>
    /// A vendor that other rows still refer to is not deleted (642, with its short name).
    /// </summary>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            await _vendorRepository.DeleteAsync(x => x.VendorID == id, cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
        catch (Exception ex)
        {
            var name = await _vendorRepository.GetAsync(x => x.VendorID == id, x => x.VendorNameShort, cancellationToken).FirstOrDefaultAsync(cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.RelationShipDelete,
                Data = name ?? "",
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
    {
        var data = await _vendorRepository.GetAsync(x => true, cancellationToken).OrderBy(x => x.VendorNameShort)
            .Select(x => new VendorSelectListItem
            {
                VendorID = x.VendorID,
                VendorNumber = x.VendorNumber,
                VendorNameShort = x.VendorNameShort,
                VendorName1 = x.VendorName1,
                VendorCustomerNo = x.VendorCustomerNo,
                ZipCode = x.ZipCode,
                City = x.City,
                Phone = x.Phone,
                CountryID = x.CountryID,
                CountryName = x.Country.CountryName,
                LockInfo = x.LockInfo
            }).ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = data
        };
    }

    /// <summary>
    /// The grid rows: every vendor with the names of its company code, country and terms of payment.
    /// </summary>
    public async Task<JsonResponse> GetFullInfoListAsync(CancellationToken cancellationToken)
    {
        var table = (await GetFullInfoAsync(x => true, cancellationToken)).ToDataTable();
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

    private async Task<List<VendorIOModel>> GetFullInfoAsync(System.Linq.Expressions.Expression<Func<Vendor, bool>> predicate, CancellationToken cancellationToken)
    {
        var vendors = await _vendorRepository.GetAsync(predicate, cancellationToken)
            .Include(x => x.Country).Include(x => x.CompanyCode).Include(x => x.TermsOfPayment)
            .OrderBy(x => x.VendorNumber).ToListAsync(cancellationToken);
        return vendors.Select(x =>
        {
            var model = x.ToVendorIOModel();
            model.CompanyCodeFullName = x.CompanyCode == null ? "" : (x.CompanyCode.CompanyCodeCode + " " + x.CompanyCode.CompanyCodeName).Trim();
            model.CompanyCodeDescription = x.CompanyCode?.Description ?? "";
            model.TermsOfPayment = x.TermsOfPayment?.TermsName;
            return model;
        }).ToList();
    }
    #endregion
}
