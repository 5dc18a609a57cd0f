using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

    /// <summary>
    /// Provides services for handling operations related to ADLoaderSettings entities, including CRUD (Create, Read, Update, Delete) operations.
    /// This service interacts with the underlying data repository to manage ADLoaderSettings entities.
    /// </summary>
    public class ADLoaderSettingsService : IADLoaderSettingsService, IScopedDependency
    {
        #region Properties

        private readonly IRepository<ADLoaderSettings> _aDLoaderSettingsRepository;
        private readonly ICurrentContextService _currentContextService;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ADLoaderSettingsService"/> class.
        /// </summary>
        /// <param name="aDLoaderSettingsRepository">The repository for ADLoaderSettings entities.</param>
        /// <param name="currentContextService">The service for accessing the current context.</param>
        public ADLoaderSettingsService(IRepository<ADLoaderSettings> aDLoaderSettingsRepository, ICurrentContextService currentContextService)
        {
            _aDLoaderSettingsRepository = aDLoaderSettingsRepository;
            _currentContextService = currentContextService;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets a list of ADLoaderSettings models asynchronously based on paging parameters.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token for the asynchronous operation.</param>
        /// <param name="pageIndex">The zero-based index of the page to retrieve.</param>
        /// <param name="pageSize">The size of the page to retrieve.</param>
        /// <returns>A <see cref="Task{JsonResponse}"/> representing the list of ADLoaderSettings models based on paging parameters.</returns>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // Selects every record. The query runs only when it is counted or listed below.
            var items = _aDLoaderSettingsRepository.GetAsync(x => true, cancellationToken);
            // Counted before paging, so TotalCount is the number of all records, not the size of
            // the returned page.
            var total = items.Count();

            // A page size of -1 returns every record in one response, reported as page 0 with a
            // page size equal to the total count.
            if (pageSize == -1)
            {
                var result1 = new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await items.ToListAsync()).ToADLoaderSettingsIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };

                return result1;
            }

            // Skips whole pages before taking one. For example, pageIndex 2 with pageSize 20 skips
            // 40 records and returns records 41 to 60.
            var result = await items.OrderBy(x => x.ADLoaderSettingsID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result.ToADLoaderSettingsIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// Gets an ADLoaderSettings model asynchronously based on the specified ID.
        /// </summary>
        /// <param name="id">The ADLoaderSettings ID.</param>
        /// <param name="cancellationToken">The cancellation token for the asynchronous operation.</param>
        /// <returns>A <see cref="Task{JsonResponse}"/> representing the ADLoaderSettings model based on the specified ID.</returns>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // When no record has this ID, the response succeeds with null Data rather than
                // reporting an error.
                var items = await _aDLoaderSettingsRepository.GetAsync(x => x.ADLoaderSettingsID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = items?.ToADLoaderSettingsIOModel()
                };
            }
            catch (Exception ex)
            {
                // Any exception from the lookup is returned as a failed response carrying the
                // general error code and the exception message instead of propagating.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.GeneralError,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Saves a new ADLoaderSettings or updates an existing ADLoaderSettings asynchronously.
        /// The operation and the returned ADLoaderSettings ID are determined by the ADLoaderSettings model's "ADLoaderSettingsID" field.
        /// </summary>
        /// <param name="model">The ADLoaderSettings model.</param>
        /// <param name="cancellationToken">The cancellation token for the asynchronous operation.</param>
        /// <returns>A <see cref="Task{JsonResponse}"/> representing the ADLoaderSettingsID as the result.</returns>
        public async Task<JsonResponse> StoreAsync(ADLoaderSettingsIOModel model, CancellationToken cancellationToken)
        {
            // A null model gives a null item. Nothing is saved, and the response still reports
            // success with null Data.
            var item = model?.ToADLoaderSettings();
            // retrieve logged-in user name
            string loggedUserName = _currentContextService.GetCurrentUserName();

            if (item != null)
            {
                // The audit fields are overwritten here with the server's local time and the
                // signed-in user, so any values sent in the model are ignored.
                item.LastUpdate = DateTime.Now;
                item.LastUpdateUser = loggedUserName;
                // Both user fields receive the same name.
                item.LastUpdateLogOnUser = loggedUserName; 
                await _aDLoaderSettingsRepository.UpdateAsync(item, cancellationToken);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.ADLoaderSettingsID
            };
        }

        /// <summary>
        /// Delete an existing ADLoaderSettings asynchronously.
        /// </summary>
        /// <param name="id">The ADLoaderSettings ID.</param>
        /// <param name="cancellationToken">The cancellation token for the asynchronous operation.</param>
        /// <returns>A <see cref="Task{JsonResponse}"/> representing the operation's success.</returns>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whether or not a record with this ID existed.
            await _aDLoaderSettingsRepository.DeleteAsync(x => x.ADLoaderSettingsID == id, cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        #endregion
    }
