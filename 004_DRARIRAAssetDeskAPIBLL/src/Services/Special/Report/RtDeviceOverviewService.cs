/*
 * Produces the device overview report for the current user. It sends the user id, and a
 * @LogGroupID when a tree node other than zero is given, through the device repository to a stored
 * procedure, and then converts the resulting table into rows and a column type map. Settings for
 * the asset and device tables are attached when a settings repository exists. This is the only
 * overview service shown that copies the paging values into its response.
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
    public class RtDeviceOverviewService : IRtDeviceOverviewService, IScopedDependency
    {
        private readonly IRepository<Device> _assetRepository;
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;
        private ICurrentContextService _currentContextService;
        public RtDeviceOverviewService(IRepository<Device> assetRepository
            , IRepository<UserDefInfosSetting> userdefinfossettingRepository
            , ICurrentContextService currentContextService)
        {
            _assetRepository = assetRepository ?? throw new ArgumentNullException(nameof(assetRepository));
            // This argument has no null guard, so it may be null, and the settings block tests it
            // before use.
            _userDefInfosSettingRepository = userdefinfossettingRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetWithTreeNodeIdAsync(long treeNodeID, CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            List<SqlParameter> lstParameters = new List<SqlParameter>
            {
                new("@UserAdminID", _currentContextService.GetCurrentUserId())
            };

            // Passing treeNodeID 0 omits @LogGroupID, and any other value, such as 12, is sent as
            // the node filter.
            if (treeNodeID != 0) lstParameters.Add(new SqlParameter($"@LogGroupID", treeNodeID));

            var dtReport = await _assetRepository.ExecuteFromStoredProcedure("ADW_REPORT_Asset_DeviceOverview", lstParameters.ToArray());
            RtReportExpandoDataResponseModel rtReportExpandoData = new()
            {
                Data = dtReport.ToListDynamic(),
                DicColumnTypeCode = dtReport.ToDicTypeCode()
            };
            // Any exception from the settings lookup is discarded, and the report is returned
            // without UserDefInfosSettings.
            try
            {
                if (_userDefInfosSettingRepository != null)
                {
                    List<TypeOfTableUserDefInfos> lstTypeOfTableUserDefInfos = new List<TypeOfTableUserDefInfos>() { TypeOfTableUserDefInfos.Asset, TypeOfTableUserDefInfos.Device };
                    // A new UserDefInfosSettingService is created for each request, and it
                    // receives the report table together with the asset and device table types.
                    rtReportExpandoData.UserDefInfosSettings = await new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService).GetListUserDefInfosSetting(lstTypeOfTableUserDefInfos, dtReport, cancellationToken);
                }
            }
            catch { }
            // pageIndex and pageSize are copied into the response exactly as the caller passed
            // them, for example 2 and 50.
            JsonResponse result = new() { IsSuccess = true, Data = rtReportExpandoData, PageIndex= pageIndex, PageSize=pageSize };
            return result;
        }


    }
}
