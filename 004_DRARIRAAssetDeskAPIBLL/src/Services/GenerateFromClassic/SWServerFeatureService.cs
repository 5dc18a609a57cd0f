/*
 * Provides reads, updates and deletes for server feature records, each answer wrapped in a
 * JsonResponse. Listing follows the same scheme as the product service: a count first, then either
 * all rows when pageSize is -1 or a page ordered by SWServerFeatureID. Lookups by ID or by asset
 * catch query exceptions and return them as a failed response with a fixed error code. Listing,
 * storing and deleting let exceptions propagate and otherwise report success.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWServerFeatureService: ISWServerFeatureService, IScopedDependency
    {
        private readonly IRepository<SWServerFeature> _sWServerFeatureRepository;

        public SWServerFeatureService(IRepository<SWServerFeature> sWServerFeatureRepository)
        {
            _sWServerFeatureRepository = sWServerFeatureRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var qry = _sWServerFeatureRepository.GetAsync(x => true, cancellationToken);

            // The total is counted before paging, so TotalCount covers every row whatever
            // pageIndex is.
            var total = qry.Count();
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await qry.ToListAsync()).ToSWServerFeatureIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            else
            {
                // Page N of size S covers rows N*S+1 to N*S+S in ID order; for example, pageIndex
                // 0 with pageSize 10 gives rows 1 to 10.
                var data = await qry.OrderBy(x => x.SWServerFeatureID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data.ToSWServerFeatureIOModel(),
                    PageIndex = pageIndex,
                    PageSize = pageSize,
                    TotalCount = total
                };
            }
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var data = await _sWServerFeatureRepository.GetAsync(x=>x.SWServerFeatureID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data?.ToSWServerFeatureIOModel()
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.AltHesapUyariKisaCevapVerilmelidir,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// No audit fields are set here: the converted model goes to UpdateAsync as it is, and a
        /// null model yields success with null Data.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(SWServerFeatureIOModel model, CancellationToken cancellationToken)
        {
            var swserverfeature = model?.ToSWServerFeature();
            if (swserverfeature != null) 
            { 
                await _sWServerFeatureRepository.UpdateAsync(swserverfeature, cancellationToken);
            }
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = swserverfeature?.SWServerFeatureID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // No row count is checked, so deleting an unknown ID still returns IsSuccess true.
            await _sWServerFeatureRepository.DeleteAsync(x => x.SWServerFeatureID == id, cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }     
        
        /// <summary>
        /// Returns a single feature record, the first whose DeviceID equals assetid, with no
        /// ordering applied; an asset with none gives null Data and IsSuccess true.
        /// </summary>
        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                var data = await _sWServerFeatureRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data?.ToSWServerFeatureIOModel()
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.AltHesapUyariKisaCevapVerilmelidir,
                    Message = ex.Message
                };
            }
        }
    }
}
