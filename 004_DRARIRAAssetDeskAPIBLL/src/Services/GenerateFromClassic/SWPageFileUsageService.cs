/*
 * Serves page file usage records from a repository, mapping entities to and from
 * SWPageFileUsageIOModel and wrapping each result in a JsonResponse. Listing counts the whole
 * query first, then returns either every row or one page ordered by ID. Store and delete hand
 * their work to the repository and report success. The asset lookup combines the first usage row
 * for a device with that device's PhysMem, read from the device repository, into one model.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWPageFileUsageService : ISWPageFileUsageService, IScopedDependency
    {
        #region Properties
        /// <summary>
        /// Source of the usage rows, queried by record ID or by DeviceID.
        /// </summary>
        private readonly IRepository<SWPageFileUsage> _sWPageFileUsageRepository;
        /// <summary>
        /// Read only in GetByAssetIdAsync, to supply the device's physical memory.
        /// </summary>
        private readonly IRepository<Device> _deviceRepository;
        #endregion Properties

        #region Constructor
        public SWPageFileUsageService(IRepository<SWPageFileUsage> sWPageFileUsageRepository, IRepository<Device> deviceRepository)
        {
            _sWPageFileUsageRepository = sWPageFileUsageRepository;
            _deviceRepository = deviceRepository;
        }
        #endregion Constructor

        #region Methods
        #region GetAllAsync
        /// <summary>
        /// Paged listing with a zero-based pageIndex, since the number of rows skipped is pageSize
        /// times pageIndex; exceptions here are not caught and reach the caller.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var swpagefileusage = _sWPageFileUsageRepository.GetAsync(x => true, cancellationToken); //Query Data

            // The count runs on the unfiltered query before paging, so TotalCount is the full row
            // count, not the size of the page.
            var total = swpagefileusage.Count(); //Get Total Query Data

            if (pageSize == -1)//This means that the user wants all data. This is normally used for exporting
            {
                // PageSize is set to the total, so a client working out pages sees a single page
                // that holds every row.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await swpagefileusage.ToListAsync()).ToSWPageFileUsageIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            else
            {
                // Ordering by SWPageFileUsageID keeps pages stable between calls; for example,
                // pageIndex 2 with pageSize 10 skips 20 rows and takes rows 21 to 30.
                var swpagefileusageOut = await swpagefileusage.OrderBy(x => x.SWPageFileUsageID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = swpagefileusageOut.ToSWPageFileUsageIOModel(),
                    PageIndex = pageIndex,
                    PageSize = pageSize,
                    TotalCount = total
                };
            }
        }
        #endregion GetAllAsync

        #region GetByIdAsync
        /// <summary>
        /// If no row has the ID, the result is still success, with null Data; only an exception
        /// gives a failure response.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var result = await _sWPageFileUsageRepository.GetAsync(x => x.SWPageFileUsageID == id, cancellationToken).FirstOrDefaultAsync();

                var data = result?.ToSWPageFileUsageIOModel();

                return new JsonResponse() { IsSuccess = true, Data = data };
            }
            catch (Exception ex)
            {
                return new JsonResponse() { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.OperationError, Message = ex.Message };
            }
        }
        #endregion GetByIdAsync

        #region StoreAsync
        /// <summary>
        /// Maps the model to an entity and passes it to the repository's UpdateAsync; a null model
        /// skips the write but still returns success with null Data.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(SWPageFileUsageIOModel model, CancellationToken cancellationToken)
        {
            var swpagefileusage = model?.ToSWPageFileUsage();

            if (swpagefileusage is not null)
            {
                await _sWPageFileUsageRepository.UpdateAsync(swpagefileusage, cancellationToken, true);
            }
            
            // Data holds the entity's SWPageFileUsageID as it stands after UpdateAsync.
            return new JsonResponse { IsSuccess = true, Data = swpagefileusage?.SWPageFileUsageID };
        }
        #endregion StoreAsync

        #region DeleteAsync
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletion is by predicate, so an ID that matches nothing still gives a success
            // response.
            await _sWPageFileUsageRepository.DeleteAsync(x => x.SWPageFileUsageID == id, cancellationToken, true);

            return new JsonResponse { IsSuccess = true };
        }
        #endregion DeleteAsync

        #region GetByAssetIdAsync
        /// <summary>
        /// When a row is missing, the reply is still success: its fields are null, IsTempPageFile
        /// is false and PageFileName is empty.
        /// </summary>
        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Takes the first usage row the query returns for the device; other rows for the
                // same device are ignored.
                var result = await _sWPageFileUsageRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
                var device = await _deviceRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync(cancellationToken);
                var data = result?.ToSWPageFileUsageIOModel();

                SWPageFileUsageIOModel pgres = new()
                {
                    PhysMem = device?.PhysMem,
                    AllocatedBaseSize = data?.AllocatedBaseSize,
                    DeviceID = (int)assetid,
                    CurrentUsage = data?.CurrentUsage,
                    InstallDate = data?.InstallDate,
                    IsTempPageFile = data?.IsTempPageFile ?? false,
                    PageFileName = data?.PageFileName ?? string.Empty,
                    PeakUsage = data?.PeakUsage
                };

                return new JsonResponse() { IsSuccess = true, Data = pgres };
            }
            catch (Exception ex)
            {
                // An exception from either query becomes an OperationError response that carries
                // the exception's message.
                return new JsonResponse() { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.OperationError, Message = ex.Message };
            }
        }
        #endregion GetByAssetIdAsync
        #endregion Methods
    }
}
