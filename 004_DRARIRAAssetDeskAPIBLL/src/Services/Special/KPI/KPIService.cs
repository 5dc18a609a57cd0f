/*
 * Runs asset KPI stored procedures through the device repository and converts the returned rows
 * into RtAssetKPIIOModel lists with ListConverter. GetAsset_KPIAsync passes one device id and
 * returns a single row, while the two report methods call their procedures without parameters and
 * return every row. The cancellation tokens are accepted but not passed to the procedure calls.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.KPI;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
namespace DRARIRA.AssetDesk.API.BLL.Services.Special.KPI
{
    public class KPIService : IKPIService, IScopedDependency
    {
        private readonly IRepository<Device> _assetRepository;

        public KPIService(IRepository<Device> assetRepository)
        {
            _assetRepository = assetRepository;
        }


        public async Task<JsonResponse> GetAsset_KPIAsync(long id, CancellationToken cancellationToken)
        {
            // The id is bound as the @DeviceID parameter instead of being inserted into the SQL
            // text.
            SqlParameter par_DeviceID = new SqlParameter("@DeviceID", id);
            var rs = ListConverter.ToList<RtAssetKPIIOModel>(await _assetRepository.ExecuteFromStoredProcedure("ADW_REPORT_Asset_KPI", par_DeviceID));
            
            // When the procedure returns no rows, an empty model is returned instead of null, so
            // callers always receive an object.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = rs.Count > 0 ? rs[0] : new RtAssetKPIIOModel()
            };
        }
        public async Task<JsonResponse> GetReportAsset_KPIAsync(CancellationToken cancellationToken)
        {

            // Same procedure as GetAsset_KPIAsync but called without @DeviceID, and the whole list
            // is returned.
            var rs = ListConverter.ToList<RtAssetKPIIOModel>(await _assetRepository.ExecuteFromStoredProcedure("ADW_REPORT_Asset_KPI"));
          
            return new JsonResponse
            {
                IsSuccess = true,
                Data = rs
            };
        }
        public async Task<JsonResponse> GetReportAsset_KPI_HistoryAsync(CancellationToken cancellationToken)
        {


            // Uses the separate history procedure; the rows are mapped to the same model type as
            // the current KPI report.
            var rs = ListConverter.ToList<RtAssetKPIIOModel>(await _assetRepository.ExecuteFromStoredProcedure("ADW_REPORT_Asset_KPI_History"));
            
            return new JsonResponse
            {
                IsSuccess = true,
                Data = rs
            };
        
        }

      
    }
}
