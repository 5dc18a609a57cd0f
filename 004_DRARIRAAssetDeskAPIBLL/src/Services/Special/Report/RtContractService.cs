/*
 * Serves five contract reports. Each one sends the current user's id, plus caller filters for cash
 * flow, to its own stored procedure through the contract repository. Every method reshapes the
 * returned table into row data and a column type map inside an RtReportExpandoDataResponseModel
 * and wraps it in a JsonResponse marked successful. Apart from cash flow, each report then
 * attaches user-defined info settings for its own list of table types. That step runs only when a
 * settings repository was injected, and any failure in it is swallowed.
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
    public class RtContractService : IRtContractService, IScopedDependency
    {
        private readonly IRepository<Contract> _contractRepository;
        /// <summary>
        /// This field may be null, so each settings step checks it before building a
        /// UserDefInfosSettingService.
        /// </summary>
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;
        private ICurrentContextService _currentContextService;
        public RtContractService(IRepository<Contract> contractRepository
            , IRepository<UserDefInfosSetting> userdefinfossettingRepository
            , ICurrentContextService currentContextService)
        {
            _contractRepository = contractRepository ?? throw new ArgumentNullException(nameof(contractRepository));
            _userDefInfosSettingRepository = userdefinfossettingRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetContract_PartnerAsync(CancellationToken cancellationToken)
        {
            List<SqlParameter> lstParameters = new List<SqlParameter>
            {
                new("@UserAdminID", _currentContextService.GetCurrentUserId())
            };

            var dtReport = await _contractRepository.ExecuteFromStoredProcedure("ADW_REPORT_Contract_Partner", lstParameters.ToArray());
            RtReportExpandoDataResponseModel rtReportExpandoData = new()
            {
                Data = dtReport.ToListDynamic(),
                DicColumnTypeCode = dtReport.ToDicTypeCode()
            };
            // Settings are optional here: if loading them throws, the exception is discarded and
            // the report is still returned with IsSuccess true and no settings.
            try
            {
                if (_userDefInfosSettingRepository != null)
                {
                    // Only the contract table type is requested; this list decides which tables'
                    // user-defined info settings are fetched.
                    List<TypeOfTableUserDefInfos> lstTypeOfTableUserDefInfos = new List<TypeOfTableUserDefInfos>() { TypeOfTableUserDefInfos.Contract };
                    rtReportExpandoData.UserDefInfosSettings = await new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService).GetListUserDefInfosSetting(lstTypeOfTableUserDefInfos, dtReport, cancellationToken);
                }
            }
            catch { }
            JsonResponse result = new() { IsSuccess = true, Data = rtReportExpandoData };
            return result;
        }

        /// <summary>
        /// The object report has the same shape as the partner report but asks for settings across
        /// more table types.
        /// </summary>
        public async Task<JsonResponse> GetContract_ObjectAsync(CancellationToken cancellationToken)
        {
            List<SqlParameter> lstParameters = new List<SqlParameter>
            {
                new("@UserAdminID", _currentContextService.GetCurrentUserId())
            };

            var dtReport = await _contractRepository.ExecuteFromStoredProcedure("ADW_REPORT_Contract_Object", lstParameters.ToArray());
            RtReportExpandoDataResponseModel rtReportExpandoData = new()
            {
                Data = dtReport.ToListDynamic(),
                DicColumnTypeCode = dtReport.ToDicTypeCode()
            };
            try
            {
                if (_userDefInfosSettingRepository != null)
                {
                    // This is the widest list in the class, with four table types: contract,
                    // asset, device and enterprise. Settings for all of them come back together in
                    // one UserDefInfosSettings value.
                    List<TypeOfTableUserDefInfos> lstTypeOfTableUserDefInfos = new List<TypeOfTableUserDefInfos>() { TypeOfTableUserDefInfos.Contract, TypeOfTableUserDefInfos.Asset, TypeOfTableUserDefInfos.Device, TypeOfTableUserDefInfos.Enterprise };
                    rtReportExpandoData.UserDefInfosSettings = await new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService).GetListUserDefInfosSetting(lstTypeOfTableUserDefInfos, dtReport, cancellationToken);
                }
            }
            catch { }
            JsonResponse result = new() { IsSuccess = true, Data = rtReportExpandoData };
            return result;
        }

        /// <summary>
        /// The employee report follows the same steps, with its own procedure name and table type
        /// list.
        /// </summary>
        public async Task<JsonResponse> GetContract_EmployeeAsync(CancellationToken cancellationToken)
        {
            List<SqlParameter> lstParameters = new List<SqlParameter>
            {
                new("@UserAdminID", _currentContextService.GetCurrentUserId())
            };

            var dtReport = await _contractRepository.ExecuteFromStoredProcedure("ADW_REPORT_Contract_Employee", lstParameters.ToArray());
            RtReportExpandoDataResponseModel rtReportExpandoData = new()
            {
                Data = dtReport.ToListDynamic(),
                DicColumnTypeCode = dtReport.ToDicTypeCode()
            };
            try
            {
                if (_userDefInfosSettingRepository != null)
                {
                    // The contract and user table types are requested together, so settings for
                    // both arrive in a single list.
                    List<TypeOfTableUserDefInfos> lstTypeOfTableUserDefInfos = new List<TypeOfTableUserDefInfos>() { TypeOfTableUserDefInfos.Contract, TypeOfTableUserDefInfos.User };
                    rtReportExpandoData.UserDefInfosSettings = await new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService).GetListUserDefInfosSetting(lstTypeOfTableUserDefInfos, dtReport, cancellationToken);
                }
            }
            catch { }
            JsonResponse result = new() { IsSuccess = true, Data = rtReportExpandoData };
            return result;
        }

        /// <summary>
        /// The software license report follows the same steps as the other contract reports.
        /// </summary>
        public async Task<JsonResponse> GetContract_SWLicensesAsync(CancellationToken cancellationToken)
        {
            List<SqlParameter> lstParameters = new List<SqlParameter>
            {
                new("@UserAdminID", _currentContextService.GetCurrentUserId())
            };

            var dtReport = await _contractRepository.ExecuteFromStoredProcedure("ADW_REPORT_Contract_SWLicenses", lstParameters.ToArray());
            RtReportExpandoDataResponseModel rtReportExpandoData = new()
            {
                Data = dtReport.ToListDynamic(),
                DicColumnTypeCode = dtReport.ToDicTypeCode()
            };
            try
            {
                if (_userDefInfosSettingRepository != null)
                {
                    // Here the contract table type is paired with the assignment table type, not
                    // with asset or user.
                    List<TypeOfTableUserDefInfos> lstTypeOfTableUserDefInfos = new List<TypeOfTableUserDefInfos>() { TypeOfTableUserDefInfos.Contract, TypeOfTableUserDefInfos.Assignment };
                    rtReportExpandoData.UserDefInfosSettings = await new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService).GetListUserDefInfosSetting(lstTypeOfTableUserDefInfos, dtReport, cancellationToken);
                }
            }
            catch { }
            JsonResponse result = new() { IsSuccess = true, Data = rtReportExpandoData };
            return result;
        }

        /// <summary>
        /// Cash flow is the only report in this class that takes caller filters. rtFilter is keyed
        /// by string, and each value pairs a System.TypeCode with an object.
        /// </summary>
        public async Task<JsonResponse> GetContract_CashFlowAsync(Dictionary<string, KeyValuePair<System.TypeCode, object>> rtFilter, CancellationToken cancellationToken)
        {
            List<SqlParameter> lstParameters = new List<SqlParameter>
            {
                new("@UserAdminID", _currentContextService.GetCurrentUserId())
            };

            // The user id parameter goes in first, and FillSQLParameter then works on the same
            // list, so anything it contributes is sent to the procedure alongside @UserAdminID.
            lstParameters.FillSQLParameter(rtFilter);

            var dtReport = await _contractRepository.ExecuteFromStoredProcedure("ADW_REPORT_Contract_CashFlow", lstParameters.ToArray());
            RtReportExpandoDataResponseModel rtReportExpandoData = new()
            {
                Data = dtReport.ToListDynamic(),
                DicColumnTypeCode = dtReport.ToDicTypeCode()
            };
            // This report attaches no user-defined settings, so UserDefInfosSettings stays unset,
            // and no try block is needed.
            JsonResponse result = new() { IsSuccess = true, Data = rtReportExpandoData };
            return result;
        }


    }
}
