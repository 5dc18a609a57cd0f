/*
 * Serves the rows that link software catalog entries to workstations or servers. It offers paged
 * listing, lookup by ID, store and delete through the SWCatalogToObject repository, plus two
 * per-device views. GetSWByIdAsync projects each assignment with its catalog, category, licence,
 * group and metric fields in one EF query. It then sets ten licence-rule flags from the key list
 * built by GetSWLicensesToRulesList. GetSWListByIdAsync instead runs a stored procedure with the
 * current user's ID, and GetSumLicQuantityAsync returns the raw quantities of one licence's
 * primary-use assignments.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Extensions = DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.Extensions;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class SWCatalogToObjectService : ISWCatalogToObjectService, IScopedDependency
{
    private readonly IRepository<SWCatalogToObject> _sWCatalogToObjectRepository;
    private readonly IRepository<SWCatalog> _sWCatalogRepository;
    private readonly IRepository<SWCategory> _sWCategoryRepository;
    private readonly IRepository<SWLicenses> _sWLicensesRepository;
    private readonly IRepository<LicenseGroup> _sWLicenseGroupRepository;
    private readonly IRepository<SWLicenseMetric> _sWLicenseMetricRepository;
    private readonly IRepository<SWLicensesBaseLicenses> _sWLicensesBaseLicensesRepository;
    private readonly IRepository<SWLicensesToRules> _sWLicensesToRulesRepository;
    private readonly ICurrentContextService _currentContextService;

    public SWCatalogToObjectService(IRepository<SWCatalogToObject> sWCatalogToObjectRepository, IRepository<SWCatalog> sWCatalogRepository, IRepository<SWCategory> sWCategoryRepository,
                                    IRepository<SWLicenses> sWLicensesRepository, IRepository<LicenseGroup> sWLicenseGroupRepository, IRepository<SWLicenseMetric> sWLicenseMetricRepository,
                                    IRepository<SWLicensesBaseLicenses> sWLicensesBaseLicensesRepository, IRepository<SWLicensesToRules> sWLicensesToRulesRepository,
                                    ICurrentContextService currentContextService)
    {
        _sWCatalogToObjectRepository = sWCatalogToObjectRepository;
        _sWCatalogRepository = sWCatalogRepository;
        _sWCategoryRepository = sWCategoryRepository;
        _sWLicensesRepository = sWLicensesRepository;
        _sWLicenseGroupRepository = sWLicenseGroupRepository;
        _sWLicenseMetricRepository = sWLicenseMetricRepository;
        _sWLicensesBaseLicensesRepository = sWLicensesBaseLicensesRepository;
        _sWLicensesToRulesRepository = sWLicensesToRulesRepository;
        _currentContextService = currentContextService;
    }

    /// <summary>
    /// A pageSize of -1 returns every row unordered, with PageIndex 0 and PageSize equal to the
    /// total; any other size pages by ID. There is no try/catch here, so query failures reach the
    /// caller instead of becoming an error response.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The predicate x => true applies no filter, and the same query is reused for both the
        // count and the row fetch.
        var query_ = _sWCatalogToObjectRepository.GetAsync(x => true, cancellationToken);
        // The total is counted synchronously before paging, so TotalCount covers all rows, not
        // just the returned page.
        var total_ = query_.Count();

        if (pageSize == -1)
        {
            var data_ = await query_.ToListAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data_.ToSWCatalogToObjectIOModel(),
                PageIndex = 0,
                PageSize = total_,
                TotalCount = total_,
            };
        }

        // Ordering by ID keeps pages stable between calls. Pages are zero-based, so pageIndex 2
        // with pageSize 25 skips 50 rows and returns rows 51 to 75.
        var dataPaged_ = await query_.OrderBy(x => x.SWCatalogToObjectID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = dataPaged_.ToSWCatalogToObjectIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total_,
        };
    }

    /// <summary>
    /// A missing ID still yields IsSuccess true with null Data; only an exception produces
    /// ErrorCodes.Custom with the exception message.
    /// </summary>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var result =
                await _sWCatalogToObjectRepository.GetAsync(x => x.SWCatalogToObjectID == id, cancellationToken)
                    .FirstOrDefaultAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = result?.ToSWCatalogToObjectIOModel()
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.Custom,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// Maps the model to an entity, stamps the audit fields and hands it to UpdateAsync. A null
    /// model skips the write and still reports success with null Data.
    /// </summary>
    public async Task<JsonResponse> StoreAsync(SWCatalogToObjectIOModel model, CancellationToken cancellationToken)
    {
        var entity = model?.ToSWCatalogToObject();
        var logOnUser = _currentContextService.GetCurrentUserName();

        if (entity is not null)
        {
            // The local server time and the current user name are written on every store,
            // replacing whatever the model carried in these audit fields.
            entity.LastUpdate = DateTime.Now;
            entity.LastUpdateUser = logOnUser;
            entity.LastUpdateLogOnUser = logOnUser;
            await _sWCatalogToObjectRepository.UpdateAsync(entity, cancellationToken, true);
        }

        // Data carries the entity's ID as it stands after UpdateAsync returns.
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = entity?.SWCatalogToObjectID
        };
    }

    /// <summary>
    /// Deletes by predicate and reports success without checking whether any row matched.
    /// </summary>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _sWCatalogToObjectRepository.DeleteAsync(x => x.SWCatalogToObjectID == id, cancellationToken, true);
        return new JsonResponse() { IsSuccess = true };
    }

    #region Views

    /// <summary>
    /// Builds the assigned software list for one device with an EF projection, including catalog,
    /// category, licence, licence group and metric details.
    /// </summary>
    public async Task<JsonResponse> GetSWByIdAsync(int connectedNodeType, long connectedNodeid, CancellationToken cancellationToken)
    {
        try
        {
            // All rule keys are loaded up front, so the per-row flag lookup below runs in memory
            // rather than issuing one query per row.
            var lstSWLicensesToRule = await GetSWLicensesToRulesList();

            // Only the workstation node type maps to the workstation ref type; every other value,
            // including unknown ones, is queried as a server.
            var swCatalogToObjectRefType =
                connectedNodeType == (int)StoreNodeType.Workstation ? (int)SWCatalogToObjectRefType.Workstation : (int)SWCatalogToObjectRefType.Server;

            // The licence and its group can be missing; their fields then read as null (group ID 0).
            List<SWCatalogToObject_SWResponseModel> swCatalogWorkstationstResult =
                    await _sWCatalogToObjectRepository
                        .GetAsync(x => x.RefType == swCatalogToObjectRefType && x.RefID == connectedNodeid, cancellationToken)
                        .Select(x => new SWCatalogToObject_SWResponseModel()
                        {
                            SWCatalogToObjectID = x.SWCatalogToObjectID,
                            SWCatalogID = x.SWCatalogID,
                            SWCatalogToObjectRefType = x.RefType,
                            SWCatalogToObjectRefID = x.RefID,
                            IsSecondaryUse = x.IsSecondaryUse,
                            IsCoveredByDataCenter = x.IsCoveredByDataCenter,
                            IsCoveredByBundle = x.IsCoveredByBundle,
                            SWLicensesID = x.SWLicensesID,
                            SWLicenseMetricID = x.SWLicenseMetricID,
                            LicenseGroupID = x.SWLicenses.LicenseGroupID ?? 0,
                            ProductKey = x.ProductKey,
                            LicenseNo = x.LicenseNo,
                            Description = x.Descr,
                            ProductNo = x.ProductNo,
                            Mapping = x.Mapping,
                            InstalledAt = x.InstalledAt,
                            LicRequirement = x.LicRequirement,
                            LicQuantity = x.LicQuantity,
                            LicAllocatedAt = x.LicAllocatedAt,
                            SWCatalog_ProdName = x.SWCatalog.ProdName,
                            SWCatalog_ProdVersion = x.SWCatalog.ProdVersion,
                            SWCatalog_ProdLanguage = x.SWCatalog.ProdLanguage,
                            SWCatalog_ProdVendor = x.SWCatalog.ProdVendor,
                            SWCatalog_SupportTo = x.SWCatalog.SupportTo,
                            SWCatalog_IsLicenseRequired = x.SWCatalog.IsLicenseRequired,
                            SWCategory_CategoryName = x.SWCatalog.SWCategory.CategoryName,
                            SWCategory_Color = x.SWCatalog.SWCategory.Color,
                            SWLicenses_InventoryNo = x.SWLicenses.InventoryNo,
                            SWLicenses_AllocationPeriod = x.SWLicenses.AllocationPeriod,
                            SWLicensesSWCatalog_ProdName = x.SWLicenses.SWCatalog.ProdName,
                            SWLicenseMetric_SWLicenseMetricName = x.SWLicenseMetric.SWLicenseMetricName,
                            SWLicenseGroup_LicenseGroupName = x.SWLicenses.LicenseGroup.TypeName
                        }).ToListAsync();
            // The rule types in the order of the flags (1 auto-allocate ... 10 OEM), keyed as in GetSWLicensesToRulesList.
            foreach (var row in swCatalogWorkstationstResult)
            {
                // A licence ID of 42 with rule type 3 builds the key "42_3", so a matching
                // SWLicensesToRules row sets IsBackupLicense. Each of the ten flags is one linear
                // search of the key list.
                bool Rule(int type) => lstSWLicensesToRule.Contains(row.SWLicensesID + "_" + type);
                (row.SWLicensesRule_IsAutoallocate, row.SWLicensesRule_IsUpgrade, row.SWLicensesRule_IsBackupLicense, row.SWLicensesRule_IsTestLicense, row.SWLicensesRule_IsSecondaryUseRight)
                    = (Rule(1), Rule(2), Rule(3), Rule(4), Rule(5));
                (row.SWLicensesRule_IsServerDataCenterLicense, row.SWLicensesRule_IsServerStandardLicense, row.SWLicensesRule_IsUnlimitedLicense, row.SWLicensesRule_IsBundleDowngradeLicense, row.SWLicensesRule_IsOEMLicense)
                    = (Rule(6), Rule(7), Rule(8), Rule(9), Rule(10));
            }

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = swCatalogWorkstationstResult
            };
        }
        catch (Exception ex)
        {
            // Any exception from the rule loading or the projection, including one raised by
            // cancellation, becomes ErrorCodes.Custom with its message instead of propagating.
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.Custom,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> GetSWListByIdAsync(int connectedNodeType, long connectedNodeid, bool resultasExpandoList, CancellationToken cancellationToken)
    {
        try
        {
            var swCatalogToObjectRefType =
                connectedNodeType == (int)StoreNodeType.Workstation ? (int)SWCatalogToObjectRefType.Workstation : (int)SWCatalogToObjectRefType.Server;

            // The current user's ID goes to the procedure as @UserAdminID, alongside the ref type
            // and device ID; the procedure alone decides which rows and columns come back.
            var userAdminId = _currentContextService.GetCurrentUserId();
            List<SqlParameter> parameters = new()
            {
                new SqlParameter("@UserAdminID", userAdminId),
                new SqlParameter("@SWCatalogToObjectRefType", swCatalogToObjectRefType),
                new SqlParameter("@SWCatalogToObjectRefID", connectedNodeid),
            };

            var result = await _sWCatalogToObjectRepository.ExecuteFromStoredProcedure("ADW_LM_Obj_SWCatalogToObject_Tree", parameters.ToArray());

            // When false, the procedure result is converted into typed response rows. When true,
            // the result is returned as dynamic rows plus a dictionary of column type codes.
            if (!resultasExpandoList)
            {
                var data = ListConverter.ToList<SWCatalogToObject_SWResponseModel>(result);
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data
                };
            }
            else
            {
                var data = new RtReportExpandoDataResponseModel()
                {
                    Data = ListConverter.ToListDynamic(result),
                    DicColumnTypeCode = ListConverter.ToDicTypeCode(result)

                };
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data
                };
            }
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.Custom,
                Message = ex.Message
            };
        }
    }

    #endregion

    #region Helper component functions 

    /// <summary>
    /// Get all SW to rules as string list:
    /// SWLicensesId _ RuleType
    /// </summary>
    private async Task<List<string>> GetSWLicensesToRulesList()
    {
        // Reads every row of the rules table without filtering. Each row becomes
        // "SWLicensesID_SWLicenseRuleType", the same format the Rule lookup in GetSWByIdAsync
        // rebuilds.
        var result_ =
            await _sWLicensesToRulesRepository.GetQuery()
                    .Select(swlicensesToRule => swlicensesToRule.SWLicensesID + "_" + swlicensesToRule.SWLicenseRuleType).ToListAsync();

        return result_;
    }

    /// <summary>
    /// Returns, as a list, the LicQuantity of each assignment of this licence whose IsSecondaryUse
    /// is false; no summing happens here, so the caller must add them. With quantities 2, 1 and 5
    /// on primary rows and 3 on a secondary row, Data is [2, 1, 5].
    /// </summary>
    public async Task<JsonResponse> GetSumLicQuantityAsync(long swlicensesID, CancellationToken cancellationToken)
    {
        var result =
                await _sWCatalogToObjectRepository.GetAsync(x =>
                        x.SWLicensesID == swlicensesID && x.IsSecondaryUse == false, cancellationToken)
                    .Select(x => x.LicQuantity)
                    .ToListAsync();

        return
            new JsonResponse()
            {
                IsSuccess = true,
                Data = result
            };
    }

    #endregion
}
