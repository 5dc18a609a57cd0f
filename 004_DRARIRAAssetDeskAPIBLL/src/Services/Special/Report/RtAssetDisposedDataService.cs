/*
 * Builds the disposed-asset report for the signed-in user. It runs the
 * ADW_REPORT_Asset_AssetDisposedData procedure with the user's ID and turns the returned table
 * into dynamic rows plus a map of column types. It then tries to attach user-defined field
 * settings for three table kinds, passing the same table to the settings service. If that step
 * fails, the report rows are still returned as a success.
 */
using System.Data;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.Report
{
    public class RtAssetDisposedDataService : IRtAssetDisposedDataService, IScopedDependency
    {
        private readonly IRepository<Device> _assetRepository;
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;
        /// <summary>
        /// Nullable and not null-checked in the constructor; GetAsync dereferences it with the
        /// null-forgiving operator, so a null context only fails there, with a
        /// NullReferenceException.
        /// </summary>
        private ICurrentContextService? _currentContextService;

        public RtAssetDisposedDataService(IRepository<Device> deviceRepository,
                                          IRepository<UserDefInfosSetting> userdefinfossettingRepository,
                                     ICurrentContextService currentContextService)
        {
            _assetRepository = deviceRepository ?? throw new ArgumentNullException(nameof(deviceRepository));
            // Unlike the device repository this is not null-checked; GetAsync tests it for null
            // and then skips the settings step.
            _userDefInfosSettingRepository = userdefinfossettingRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken)
        {
            long currentUserId = _currentContextService!.GetCurrentUserId();

            List<SqlParameter> xParams = new List<SqlParameter>
            {
                new("@UserAdminID",currentUserId)
            };

            // The raw table is kept after conversion because the settings lookup further down
            // receives it as well.
            DataTable dtReport = await _assetRepository.ExecuteFromStoredProcedure("ADW_REPORT_Asset_AssetDisposedData", xParams.ToArray());
            
            // Initial return object
            RtReportExpandoDataResponseModel rtReportExpandoData = new RtReportExpandoDataResponseModel
            {
                Data = ListConverter.ToListDynamic(dtReport),
                DicColumnTypeCode = ListConverter.ToDicTypeCode(dtReport)
            };

            // Any exception while loading settings is caught and discarded, so the response still
            // carries Data and DicColumnTypeCode without UserDefInfosSettings being assigned.
            try
            {
                if (_userDefInfosSettingRepository != null)
                {
                    List<TypeOfTableUserDefInfos> typeOfTableUsers = new List<TypeOfTableUserDefInfos>
                    {
                        TypeOfTableUserDefInfos.FA_Asset ,
                        TypeOfTableUserDefInfos.FA_Org1 ,
                        TypeOfTableUserDefInfos.FA_Org2
                    };
                    // A new settings service is built on each call, sharing this instance's
                    // repository and context, and is asked for the three table kinds listed above
                    // together with the report table.
                    rtReportExpandoData.UserDefInfosSettings = await new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService).GetListUserDefInfosSetting(typeOfTableUsers, dtReport, cancellationToken);
                }
            }
            catch
            {
            }

            // IsSuccess is always true once the procedure call returned; only an exception from
            // that call or from the conversion stops the method.
            return new JsonResponse { IsSuccess = true, Data = rtReportExpandoData };
        }
    }
}
