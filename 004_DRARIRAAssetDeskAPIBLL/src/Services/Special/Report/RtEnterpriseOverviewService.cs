/*
 * Produces the enterprise asset overview for the current user. The user id, plus a @LogGroupID
 * when the tree node is not zero, goes through a device repository to a stored procedure. The
 * resulting table becomes row data and a column type map. When a settings repository was injected,
 * settings for asset, device and enterprise tables are attached on a best-effort basis. The
 * response is always marked successful.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.Data.SqlClient;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.Report
{
    public class RtEnterpriseOverviewService : IRtEnterpriseOverviewService, IScopedDependency
    {
        /// <summary>
        /// The report is run through this device-typed repository even though it covers enterprise
        /// assets.
        /// </summary>
        private readonly IRepository<Device> _deviceRepository;
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;
        private ICurrentContextService _currentContextService;
        public RtEnterpriseOverviewService(IRepository<Device> deviceRepository
            , IRepository<UserDefInfosSetting> userdefinfossettingRepository
            , ICurrentContextService currentContextService)
        {
            // Only this repository is null-checked here; the settings repository may be null and
            // is tested later.
            _deviceRepository = deviceRepository ?? throw new ArgumentNullException(nameof(deviceRepository));
            _userDefInfosSettingRepository = userdefinfossettingRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetWithTreeNodeIdAsync(long treeNodeID, CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            List<SqlParameter> lstParameters = new List<SqlParameter>
            {
                new("@UserAdminID", _currentContextService.GetCurrentUserId())
            };

            // A node id of zero means all nodes, so no @LogGroupID is sent; a nonzero id like 3 is
            // added as a second parameter.
            if (treeNodeID != 0) lstParameters.Add(new SqlParameter($"@LogGroupID", treeNodeID));

            var dtReport = await _deviceRepository.ExecuteFromStoredProcedure("ADW_REPORT_Asset_EnterpriseAssetOverview", lstParameters.ToArray());
            RtReportExpandoDataResponseModel rtReportExpandoData = new()
            {
                Data = dtReport.ToListDynamic(),
                DicColumnTypeCode = dtReport.ToDicTypeCode()
            };
            // A failure while fetching settings is swallowed, so callers still get the report rows
            // and type map, just without settings.
            try
            {
                if (_userDefInfosSettingRepository != null)
                {
                    // Three table types are requested, so settings for asset, device and
                    // enterprise come back together in one value.
                    List<TypeOfTableUserDefInfos> lstTypeOfTableUserDefInfos = new List<TypeOfTableUserDefInfos>() { TypeOfTableUserDefInfos.Asset, TypeOfTableUserDefInfos.Device, TypeOfTableUserDefInfos.Enterprise };
                    rtReportExpandoData.UserDefInfosSettings = await new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService).GetListUserDefInfosSetting(lstTypeOfTableUserDefInfos, dtReport, cancellationToken);
                }
            }
            catch { }
            // Unlike the device overview, this response carries no paging values.
            JsonResponse result = new() { IsSuccess = true, Data = rtReportExpandoData };
            return result;
        }


    }
}
