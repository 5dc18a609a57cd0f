/*
 * Produces the chattel overview report for the current user. A parameter list starting with the
 * user's id, and narrowed by a tree node when one is given, is passed through the device
 * repository to a stored procedure. The returned table is reshaped into row data plus a column
 * type map. When a settings repository was injected, user-defined info settings for asset and
 * enterprise tables are attached on a best-effort basis before the result is wrapped in a
 * successful JsonResponse.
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
    public class RtChattelOverviewService : IRtChattelOverviewService, IScopedDependency
    {
        private readonly IRepository<Device> _assetRepository;
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;
        private ICurrentContextService _currentContextService;
        public RtChattelOverviewService(IRepository<Device> assetRepository
            , IRepository<UserDefInfosSetting> userdefinfossettingRepository
            , ICurrentContextService currentContextService)
        {
            _assetRepository = assetRepository ?? throw new ArgumentNullException(nameof(assetRepository));
            // Unlike the device repository, this argument has no null guard, so the settings step
            // below checks it before use.
            _userDefInfosSettingRepository = userdefinfossettingRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// The cancellation token is used only by the settings lookup, and the result always has
        /// IsSuccess true.
        /// </summary>
        public async Task<JsonResponse> GetWithTreeNodeIdAsync(long treeNodeID, CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            List<SqlParameter> lstParameters = new List<SqlParameter>
            {
                new("@UserAdminID", _currentContextService.GetCurrentUserId())
            };

            // Zero means no node filter, so the parameter is left out entirely: treeNodeID 0 sends
            // one parameter, and treeNodeID 7 sends two, @UserAdminID and @LogGroupID.
            if (treeNodeID != 0) lstParameters.Add(new SqlParameter($"@LogGroupID", treeNodeID));

            var dtReport = await _assetRepository.ExecuteFromStoredProcedure("ADW_REPORT_Asset_ChattelOverview", lstParameters.ToArray());
            // The same table feeds both the row list and the column type map, so rows and their
            // type codes describe the same columns.
            RtReportExpandoDataResponseModel rtReportExpandoData = new()
            {
                Data = dtReport.ToListDynamic(),
                DicColumnTypeCode = dtReport.ToDicTypeCode()
            };
            // If loading the settings throws, the exception is discarded, UserDefInfosSettings
            // stays unset, and the report data above is still returned.
            try
            {
                if (_userDefInfosSettingRepository != null)
                {
                    List<TypeOfTableUserDefInfos> lstTypeOfTableUserDefInfos = new List<TypeOfTableUserDefInfos>() { TypeOfTableUserDefInfos.Asset, TypeOfTableUserDefInfos.Enterprise };
                    // A new settings service is built on each call from the same repository and
                    // context, and it receives the report table along with the table types.
                    rtReportExpandoData.UserDefInfosSettings = await new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService).GetListUserDefInfosSetting(lstTypeOfTableUserDefInfos, dtReport, cancellationToken);
                }
            }
            catch { }
            JsonResponse result = new() { IsSuccess = true, Data = rtReportExpandoData };
            return result;
        }


    }
}
