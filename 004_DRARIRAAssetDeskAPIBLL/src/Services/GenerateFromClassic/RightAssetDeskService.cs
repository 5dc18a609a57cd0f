using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Same list, fetch, save and delete pattern as reminders, but saves add no user or time stamp.
    /// </summary>
    public class RightAssetDeskService : IRightAssetDeskService, IScopedDependency
    {
        private readonly IRepository<RightAssetDesk> _rightAssetDeskRepository;

        public RightAssetDeskService(
            IRepository<RightAssetDesk> rightAssetDeskRepository)
        {
            _rightAssetDeskRepository = rightAssetDeskRepository;
        }

        /// <summary>
        /// Get RightAssetDesks.
        /// </summary>
        /// <param name="cancellationToken">Token to cancel the operation.</param>
        /// <param name="pageIndex">The pageIndex that will start.</param>
        /// <example>"0"</example>
        /// <param name="pageSize">The pageSize that will have 10, 50, 100 or -1 all.</param>
        /// <example>"10"</example>
        /// <response code = "200" >Returns JSON of objects.</response>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // Matches every record; the query runs only when counted or listed below.
            var objects = _rightAssetDeskRepository.GetAsync(x => true, cancellationToken);

            // Taken before Skip/Take so TotalCount is the full record count.
            int total = objects.Count();

            // pageSize -1 returns everything as a single page 0 whose PageSize is the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await objects.ToListAsync()).ToRightAssetDeskIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Example: pageIndex 0, pageSize 50 returns records 1 to 50; pageIndex 3 skips 150. An
            // index beyond the data returns an empty, successful page.
            var returnObjects = await objects.OrderBy(x => x.RightAssetDeskID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = returnObjects.ToRightAssetDeskIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// Get RightAssetDesk by Id.
        /// </summary>
        /// <param name="id">id is a long.</param>
        /// <example>1291</example>
        /// <param name="cancellationToken">Token to cancel the operation.</param>
        /// <response code = "200" >Returns JSON of objects.</response>
        /// <response code = "600" >Returns error in JSON format.</response>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing id is not an error: Data is simply null.
                var myObject = await _rightAssetDeskRepository.GetAsync(x => x.RightAssetDeskID == id, cancellationToken).FirstOrDefaultAsync().ConfigureAwait(false);
                var returnObject = myObject?.ToRightAssetDeskIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = returnObject
                };
            }
            catch (Exception ex)
            {
                // Any exception is reported as ErrorGettingData with its message instead of
                // propagating.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ErrorGettingData,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Create a RightAssetDesk.
        /// </summary>
        /// <param name="model">model is a class RightAssetDeskIOModel.</param>
        /// <param name="cancellationToken">Token to cancel the operation.</param>
        /// <response code = "200" >Returns JSON of ID.</response>
        public async Task<JsonResponse> StoreAsync(RightAssetDeskIOModel model, CancellationToken cancellationToken)
        {
            // With a null model nothing is stored and the success response carries null Data.
            var rightassetdesk = model?.ToRightAssetDesk();

            if(rightassetdesk != null)
            {
                // Stored as given by the model, with no fields set here.
                await _rightAssetDeskRepository.UpdateAsync(rightassetdesk, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = rightassetdesk?.RightAssetDeskID
            };
        }

        /// <summary>
        /// Delete RightAssetDesk.
        /// </summary>
        /// <param name="id">Id is a long.</param>
        /// <example>1291</example>
        /// <param name="cancellationToken">Token to cancel the operation.</param>
        /// <response code = "200" >Returns JSON of success.</response>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The success response does not say whether a record with this id existed.
            await _rightAssetDeskRepository.DeleteAsync(x => x.RightAssetDeskID == id, cancellationToken, true);
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
    }
}
