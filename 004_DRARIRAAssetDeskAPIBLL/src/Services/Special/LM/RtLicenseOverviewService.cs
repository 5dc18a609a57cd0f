/*
 * Builds the software license allocation overview for the current user by combining three parts
 * into one RtReportExpandoDataResponseModel. A main table comes from one stored procedure,
 * user-defined info settings for software are then looked up, and a child table comes from a
 * second procedure for bundle children. Both procedures receive @UserAdminID from the current
 * context plus parameters that FilterHelper.FillSQLParameter derives from the caller's filter
 * dictionary. The settings and child steps each swallow their own failures, so the response still
 * succeeds with whatever was filled; only a failure in the main query or its conversion yields
 * IsSuccess false.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.License;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Data;
using System.Linq;
using System.Security.Claims;
using static DRARIRA.AssetDesk.API.BLL.Extentions.FilterHelper;
namespace DRARIRA.AssetDesk.API.BLL.Services.Special.LM
{
    public class RtLicenseOverviewService : IRtLicenseOverviewService, IScopedDependency
    {
        private readonly IRepository<Device> _assetRepository;
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;
        private ICurrentContextService _currentContextService;
      
        public RtLicenseOverviewService(Core.Data.IRepository<Device> assetRepository, IRepository<UserDefInfosSetting> userdefinfossettingRepository,
           ICurrentContextService currentContextService)
        {
            // Only the asset repository is required; the settings repository may be null, in which
            // case the settings step is skipped.
            _assetRepository = assetRepository ?? throw new ArgumentNullException(nameof(assetRepository));
            _userDefInfosSettingRepository = userdefinfossettingRepository;
            _currentContextService = currentContextService;
        }

        public async Task<DRARIRA.AssetDesk.API.Core.Response.JsonResponse> GetAsync(CancellationToken cancellationToken)
        {
            // A null filter means the procedures receive only @UserAdminID plus whatever
            // FillSQLParameter adds for null.
            return await GetByFilterAsync(null, cancellationToken);
        }

        public async Task<DRARIRA.AssetDesk.API.Core.Response.JsonResponse> GetByFilterAsync(Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken)
        {
            try
            {
                List<SqlParameter> pars = new List<SqlParameter>{
                    new SqlParameter("@UserAdminID",_currentContextService.GetCurrentUserId())
                };

                DRARIRA.AssetDesk.API.BLL.Extentions.FilterHelper.FillSQLParameter(pars, rtFilter);

                DataTable dt = await _assetRepository.ExecuteFromStoredProcedure("ADW_LM_SWLicenseAllocationOverview", pars.ToArray());

                // The DataTable is converted twice, into a list of dynamic rows and into a map of
                // column names to TypeCode, so the client can render columns without a fixed
                // model.
                RtReportExpandoDataResponseModel rtReportExpandoData = new RtReportExpandoDataResponseModel()
                {
                    Data = DRARIRA.CommonFunct.Classes.ListConverter.ToListDynamic(dt),
                    DicColumnTypeCode = DRARIRA.CommonFunct.Classes.ListConverter.ToDicTypeCode(dt)
                };

                try
                {
                    if (_userDefInfosSettingRepository != null)
                    {
                        // The settings service is created directly, sharing this service's
                        // repository and context; only the Software table type is requested and
                        // the main result table is passed along.
                        var x = new DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic.UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService);
                        List<TypeOfTableUserDefInfos> typeOfTableUserDefInfos = [TypeOfTableUserDefInfos.Software];
                        rtReportExpandoData.UserDefInfosSettings = await x.GetListUserDefInfosSetting(typeOfTableUserDefInfos, dt, cancellationToken);
                    }
                }
                catch
                {

                }

                try
                {
                    // A fresh parameter list is built for the child procedure; it differs from the
                    // first call by leaving out IsShowSWCatWithoutLic.
                    pars = new List<SqlParameter> {
                    new SqlParameter("@UserAdminID",_currentContextService.GetCurrentUserId())
                    };
                    if (rtFilter != null)
                    {
                        if (rtFilter.ContainsKey("IsShowSWCatWithoutLic"))
                        {
                            // The key is removed from the caller's own dictionary, so a caller
                            // reusing that dictionary will no longer find it.
                            rtFilter.Remove("IsShowSWCatWithoutLic");
                        }
                        DRARIRA.AssetDesk.API.BLL.Extentions.FilterHelper.FillSQLParameter(pars, rtFilter);

                    }



                    dt = await _assetRepository.ExecuteFromStoredProcedure("ADW_LM_SWLicenseAllocationOverview_ChildsOfBundle",
                        pars.ToArray());

                    // The child model reuses the parent's settings, which are null when the
                    // settings step was skipped or failed.
                    rtReportExpandoData.rtReportExpandoDataChild = new RtReportExpandoDataChildResponseModel
                    {
                        Data = DRARIRA.CommonFunct.Classes.ListConverter.ToListDynamic(dt),
                        DicColumnTypeCode = DRARIRA.CommonFunct.Classes.ListConverter.ToDicTypeCode(dt),
                        UserDefInfosSettings = rtReportExpandoData.UserDefInfosSettings
                    };
                }
                catch (Exception)
                {

                    
                }


                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = rtReportExpandoData
                };
            }
            catch (Exception ex)
            {

                // On failure Data is an empty model instead of null, and Message carries the
                // exception text.
                var result = new JsonResponse
                {
                    IsSuccess = false,
                    Data = new RtReportExpandoDataResponseModel(),
                    Message = ex.Message
                };
                return result;
            }



        }
    }
}
