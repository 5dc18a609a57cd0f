/*
 * Provides listing, lookup by ID, save and delete for region records through a single injected
 * repository, returning JsonResponse envelopes. It follows the same paging and lookup rules as the
 * purchaser group services. Saving stamps only LastUpdate, because no current-user context is
 * injected.
 */
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// RegionService
    /// </summary>
    public class RegionService : IRegionService, IScopedDependency
    {
        #region Fields

        /// <summary>
        /// This is the only dependency, and every read, update and delete in this class uses it.
        /// </summary>
        private readonly IRepository<Region> _regionRepository;

        #endregion

        #region Ctor

        public RegionService(
            IRepository<Region> regionRepository
            )
        {
            _regionRepository = regionRepository;
        }

        #endregion

        /// <summary>
        /// With pageSize -1 all rows come back unpaged. Otherwise rows are ordered by RegionID, so
        /// pageIndex 1 with pageSize 10 returns rows 11 to 20. TotalCount is the full row count
        /// either way.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _regionRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();

            if (pageSize == -1) // eğer değeri -1 ise, trueyse (tümü seçildiğinde)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToRegionIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }

            var result = await query.OrderBy(x => x.RegionID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = result.ToRegionIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        /// <summary>
        /// Both the query and the mapping sit inside the try, so a failure in either becomes
        /// IsSuccess false with the exception message; an unknown ID is a success with null Data.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var query = await _regionRepository.GetAsync(x => x.RegionID == id,
                    cancellationToken).FirstOrDefaultAsync();

                var data = query?.ToRegionIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.GeneralException,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Unlike the purchaser group saves, no user name is recorded, only the LastUpdate time. A
        /// null model skips the update and returns success with null Data.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(RegionIOModel model, CancellationToken cancellationToken)
        {
            var region = model?.ToRegion();
            if (region != null)
            {
                region.LastUpdate = DateTime.Now;
                await _regionRepository.UpdateAsync(region, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = region?.RegionID
            };
        }

        /// <summary>
        /// Deletion by ID reports success whether or not a region matched.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _regionRepository.DeleteAsync(x => x.RegionID == id,
                cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
