/*
 * Fetches print data by running stored procedures through the LogGroup repository and returning
 * each result set as a report model inside a successful JsonResponse. Each public method builds
 * its SQL parameters, awaits one procedure call, then reads the same rows twice: once into a list
 * of dynamic rows and once into a map from column to type code. Besides the injected repository
 * and current-context service, no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.Data.SqlClient;
using System.Linq.Expressions;
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public class PrintingService : IPrintingService, IScopedDependency
    {
        private readonly IRepository<LogGroup> _logGroupRepository;
        private ICurrentContextService _currentContextService;
        public PrintingService(
            IRepository<LogGroup> logGroupRepository,
            ITokenManagerService tokenManagerService,
            ICurrentContextService currentContextService)
        {
            _logGroupRepository = logGroupRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Тут получаються данные для печати с 0-вывода
        /// </summary>
        public async Task<JsonResponse> GetLabelData(long treenodeid, bool subordinateObjects, CancellationToken cancellationToken)
        {
            // The current user's ID goes in as @UserAdminID next to the tree node ID and the
            // subordinate-objects flag.
            List<SqlParameter> lstSqlParam = new List<SqlParameter>() 
            {
                new SqlParameter("@LogGroupID", treenodeid),
                new SqlParameter("@UserAdminID", _currentContextService.GetCurrentUserId()),
                new SqlParameter("@SubordinateObjects", subordinateObjects),
            };
            var t = await _logGroupRepository.ExecuteFromStoredProcedure("ADW_PRINT_Label", lstSqlParam.ToArray());
            // Data and DicColumnTypeCode both come from the same result t, so the type map
            // describes the columns of the rows being returned.
            RtReportExpandoDataResponseModel result = new RtReportExpandoDataResponseModel()
            {
                Data = ListConverter.ToListDynamic(t),
                DicColumnTypeCode = ListConverter.ToDicTypeCode(t)
            };

            JsonResponse response = new JsonResponse();
            // This method has no failure branch, so IsSuccess is true whenever execution reaches
            // this line.
            response.IsSuccess = true;
            response.Data = result;
            return response;
        }

        public async Task<JsonResponse> GetAssetDisposedData(List<long> lstAssetID, CancellationToken cancellationToken)
        {
            // GetFilterStringByList turns the asset IDs into a single string, which is sent as one
            // @AssetIDs parameter instead of one parameter per ID.
            List<SqlParameter> lstSqlParam = new List<SqlParameter>() 
            {
                new SqlParameter("@AssetIDs", lstAssetID.GetFilterStringByList()),
            };
            // Here the LogGroup repository serves only to execute the procedure and return its raw
            // rows.
            var t = await _logGroupRepository.ExecuteFromStoredProcedure("ADW_PRINT_AssetDisposedData", lstSqlParam.ToArray());
            RtReportExpandoDataResponseModel result = new RtReportExpandoDataResponseModel()
            {
                Data = ListConverter.ToListDynamic(t),
                DicColumnTypeCode = ListConverter.ToDicTypeCode(t)
            };

            JsonResponse response = new JsonResponse();
            response.IsSuccess = true;
            response.Data = result;
            return response;
        }
    }
}
