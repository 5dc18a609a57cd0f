/*
 * Produces the operating system overview report for the current user. The user id, plus a
 * @LogGroupID when a nonzero tree node is given, goes to a stored procedure through the device
 * repository. The table that comes back is converted into row data and a column type map and
 * returned in a JsonResponse marked successful, with no user-defined settings step.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.Data.SqlClient;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.Report
{
    public class RtOperatingSystemService : IRtOperatingSystemService, IScopedDependency
    {
        /// <summary>
        /// The device repository is the only data source, and the constructor rejects null for it.
        /// </summary>
        private readonly IRepository<Device> _assetRepository;
        private ICurrentContextService _currentContextService;
        public RtOperatingSystemService(IRepository<Device> assetRepository
            , ICurrentContextService currentContextService)
        {
            _assetRepository = assetRepository ?? throw new ArgumentNullException(nameof(assetRepository));
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetWithTreeNodeIdAsync(long treeNodeID, CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            List<SqlParameter> lstParameters = new List<SqlParameter>
            {
                new("@UserAdminID", _currentContextService.GetCurrentUserId())
            };

            // With treeNodeID 0 the procedure receives only @UserAdminID, and with a value such as
            // 9 it also receives @LogGroupID 9.
            if (treeNodeID != 0) lstParameters.Add(new SqlParameter($"@LogGroupID", treeNodeID));

            // Rows and column type codes both come from this single result table.
            var dtReport = await _assetRepository.ExecuteFromStoredProcedure("ADW_REPORT_Asset_OperatingSystemOverview", lstParameters.ToArray());
            RtReportExpandoDataResponseModel rtReportExpandoData = new()
            {
                Data = dtReport.ToListDynamic(),
                DicColumnTypeCode = dtReport.ToDicTypeCode()
            };
            // No settings are attached, so the response carries only the rows and the type map.
            JsonResponse result = new() { IsSuccess = true, Data = rtReportExpandoData };
            return result;
        }


    }
}
