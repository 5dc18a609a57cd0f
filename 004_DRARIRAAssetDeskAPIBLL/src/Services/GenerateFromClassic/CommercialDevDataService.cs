/*
 * Serves paged reads, lookups, saves and deletes of CommercialDevData rows through one injected
 * repository, and wraps every result in a JsonResponse. Reads pass rows through
 * ToCommercialDevDataIOModel. The save path maps the incoming model onto the row found by
 * DeviceID, stamps it with the current user name from the context service and hands it to
 * UpdateAsync. GetByIdAsync and GetByAssetIdAsync turn exceptions into failed responses, while the
 * other methods let them propagate.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class CommercialDevDataService : ICommercialDevDataService, IScopedDependency
    {
        private readonly IRepository<CommercialDevData> _commercialDevDataRepository;
        private ICurrentContextService _currentContextService;
        public CommercialDevDataService(IRepository<CommercialDevData> commercialDevDataRepository, ICurrentContextService currentContextService)
        {
            _commercialDevDataRepository = commercialDevDataRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// pageIndex is zero-based, because a page starts after pageSize * pageIndex rows. For
        /// example, pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30, ordered
        /// by CommercialDevDataID.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _commercialDevDataRepository.GetAsync(x => true, cancellationToken);
            // Count runs synchronously over the unfiltered query, so TotalCount holds every row no
            // matter which page is asked for.
            var total = query.Count();

            // A pageSize of -1 returns all rows with no OrderBy applied, and reports page 0 with a
            // page size equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToCommercialDevDataIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // The OrderBy gives Skip and Take a fixed sequence between calls. A pageIndex past the
            // last page yields an empty list while TotalCount is still filled in.
            var entities = await query
                .OrderBy(x => x.CommercialDevDataID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = entities.ToCommercialDevDataIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        /// <summary>
        /// A missing id is not an error here: the response succeeds with null Data.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _commercialDevDataRepository
                    .GetAsync(x => x.CommercialDevDataID == id, cancellationToken)
                    .FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = entity?.ToCommercialDevDataIOModel()
                };
            }
            catch (Exception ex)
            {
                // An exception from the query is reported as ApiServerError, with the exception
                // message, instead of being thrown.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ApiServerError,
                    Message = ex.Message
                };
            }
        }
        /// <summary>
        /// On success, Data carries the CommercialDevDataID of the row that was passed to
        /// UpdateAsync.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(CommercialDevDataIOModel model, CancellationToken cancellationToken)
        {
            // A null model fails at once, before any lookup or mapping.
            if (model == null)
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ApiServerError,
                    Message = "Model is null"
                };
            var currentUser = _currentContextService.GetCurrentUserName();
            // Starts from a blank entity, so when no DeviceID is sent the model is mapped onto a
            // new row.
            var commercialdevdata = new CommercialDevData();
            // When a DeviceID is given, the existing row for that device replaces the blank
            // entity. If no row matches, the variable becomes null.
            if (model?.DeviceID != null)
            {
                commercialdevdata = await _commercialDevDataRepository
                    .GetAsync(x => x.DeviceID == model.DeviceID, cancellationToken)
                    .FirstOrDefaultAsync();
            }
            if (commercialdevdata == null)
            {
                // This check is reached only when a DeviceID was given but no row matched. The
                // save then needs a CommercialDevDataID to continue, or it fails.
                if (model?.CommercialDevDataID == null)
                    return new JsonResponse
                    {
                        IsSuccess = false,
                        ErrorCode = ErrorCodes.ApiServerError,
                        Message = "No Update, CommercialDevDataID and DeviceID NULL"
                    };
            }
            // ToCommercialDevData receives the loaded row, the blank entity or null, depending on
            // the branches above.
            commercialdevdata = model?.ToCommercialDevData(commercialdevdata);
            if (commercialdevdata != null)
            {
                // Audit fields are set after mapping, so they come from the server. DateTime.Now
                // is the server's local time.
                commercialdevdata.LastUpdate = DateTime.Now;
                commercialdevdata.LastUpdateUser = currentUser;
                commercialdevdata.LastUpdateLogOnUser = currentUser;
                await _commercialDevDataRepository.UpdateAsync(commercialdevdata, cancellationToken);
                // When the caller sent no DeviceID, the entity's DeviceID is written back into the
                // passed model so the caller can see it.
                if (model?.DeviceID == null)
                {
                    if (model != null) model.DeviceID = commercialdevdata.DeviceID;
                }
            }
            return new JsonResponse
            {
                IsSuccess = true,
                Data = commercialdevdata?.CommercialDevDataID
            };
        }

        /// <summary>
        /// The response reports success whatever the number of matched rows. A failing delete
        /// throws, because nothing is caught here.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _commercialDevDataRepository.DeleteAsync(x => x.CommercialDevDataID == id, cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        /// <summary>
        /// Matches the asset id against DeviceID and returns the first matching row. If none
        /// matches, the response succeeds with null Data.
        /// </summary>
        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _commercialDevDataRepository
                    .GetAsync(x => x.DeviceID == assetid, cancellationToken)
                    .FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = entity?.ToCommercialDevDataIOModel()
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ApiServerError,
                    Message = ex.Message
                };
            }
        }
    }
}
