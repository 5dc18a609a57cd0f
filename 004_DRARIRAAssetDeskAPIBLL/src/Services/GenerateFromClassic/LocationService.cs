using System.Data;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Service for managing Location entities.
    /// Provides CRUD operations and specialized methods for handling locations.
    /// </summary>
    public class LocationService : ILocationService, IScopedDependency
    {
        private readonly IRepository<Location> _locationRepository;
		private readonly IRepository<Address> _addressRepository;
		private readonly IRepository<Country> _countryRepository;
		private readonly IRepository<LogGroup> _treeNodeRepository;
		private readonly IRepository<UserRoleToLogGroup> _userRoleToTreeNodeRepository;
		private readonly IRepository<UserDefInfosLocation> _userDefInfosLocationRepository;
		private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;
		private readonly IUserDefInfosSettingService _userDefInfosSettingService;
        private readonly ICurrentContextService _currentContextService;

        /// <summary>
        /// Initializes a new instance of the LocationService class.
        /// </summary>
        /// <param name="locationRepository">Repository for Location entities.</param>
        /// <param name="addressRepository">Repository for Address entities.</param>
        /// <param name="countryRepository">Repository for Country entities.</param>
        /// <param name="treeNodeRepository">Repository for LogGroup entities.</param>
        /// <param name="userRoleToTreeNodeRepository">Repository for UserRoleToLogGroup entities.</param>
        /// <param name="userDefInfosLocationRepository">Repository for UserDefInfosLocation entities.</param>
        /// <param name="userDefInfosSettingRepository">Repository for UserDefInfosSetting entities.</param>
        /// <param name="userDefInfosSettingService">Service for UserDefInfosSetting operations.</param>
        /// <param name="currentContextService">Service for current context information.</param>
        public LocationService(
            IRepository<Location> locationRepository,
            IRepository<Address> addressRepository,
            IRepository<Country> countryRepository,
            IRepository<LogGroup> treeNodeRepository,
            IRepository<UserRoleToLogGroup> userRoleToTreeNodeRepository,
            IRepository<UserDefInfosLocation> userDefInfosLocationRepository,
            IRepository<UserDefInfosSetting> userDefInfosSettingRepository,
            IUserDefInfosSettingService userDefInfosSettingService,
            ICurrentContextService currentContextService)
        {
            _locationRepository = locationRepository;
					_addressRepository = addressRepository;
					_countryRepository = countryRepository;
					_treeNodeRepository = treeNodeRepository;
					_userRoleToTreeNodeRepository = userRoleToTreeNodeRepository;
					_userDefInfosLocationRepository = userDefInfosLocationRepository;
					_userDefInfosSettingRepository = userDefInfosSettingRepository;
					_userDefInfosSettingService = userDefInfosSettingService;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Gets a list of Location with pagination support.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token to cancel the operation.</param>
        /// <param name="pageIndex">Current page index (0-based).</param>
        /// <param name="pageSize">Number of items per page.</param>
        /// <returns>A task representing the asynchronous operation with JSON response containing Location list or error information.</returns>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken = default, int pageIndex = 0, int pageSize = 100)
        {
            var query = _locationRepository.GetAsync(x => true, cancellationToken);
			// The total is counted over the whole table before paging, so TotalCount does not
			// depend on the page requested.
			var total = query.Count();

			// A page size of -1 returns every row in one page, with PageSize reported as the total
			// row count and PageIndex as 0.
			if (pageSize == -1)
			{
				return new JsonResponse
				{
					IsSuccess = true,
					Data = (await query.ToListAsync()).ToLocationIOModel(),
					PageIndex = 0,
					PageSize = total,
					TotalCount = total
				};
			}

			// The offset is pageSize * pageIndex. For example, pageIndex 2 with pageSize 100 skips
			// 200 rows and returns rows 201 to 300.
			var datas = await query.OrderBy(x => x.LocationID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

			return new JsonResponse
			{
				IsSuccess = true,
				Data = datas?.ToLocationIOModel(),
				PageIndex = pageIndex,
				PageSize = pageSize,
				TotalCount = total
			};
        }


        /// <summary>
        /// Gets Location by ID.
        /// </summary>
        /// <param name="id">Location ID.</param>
        /// <param name="cancellationToken">Cancellation token to cancel the operation.</param>
        /// <returns>A task representing the asynchronous operation with JSON response containing Location data or error information.</returns>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken = default)
        {
            try
            {
                // An unknown ID still gives IsSuccess true with null Data, unlike
                // GetFullInfoByIdAsync, which reports EntityNotExisted.
                var data = await _locationRepository.GetAsync(x => x.LocationID == id, cancellationToken).FirstOrDefaultAsync();

                var model = data?.ToLocationIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = model
                };
            }
            catch (Exception ex)
            {
                // Database errors become a failed response carrying the exception message rather
                // than being thrown.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.DbOperationFailed,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Stores Location data (creates new or updates existing).
        /// </summary>
        /// <param name="model">Location data to store.</param>
        /// <param name="cancellationToken">Cancellation token to cancel the operation.</param>
        /// <returns>A task representing the asynchronous operation with JSON response containing the stored Location ID or error information.</returns>
        public async Task<JsonResponse> StoreAsync(LocationIOModel model, CancellationToken cancellationToken = default)
        {
            // Names must be unique on ShortName. For a new location (ID 0), any existing row with
            // the same name conflicts. For an existing location its own row is excluded, so saving
            // it with an unchanged name is allowed.
            if (!await _locationRepository.GetAsync(x => x.ShortName == model.LocationName && (model.LocationID == 0 || x.LocationID != model.LocationID), cancellationToken).AnyAsync(cancellationToken))
            {
                var data = model?.ToLocation();
                string userReferenceName = _currentContextService.GetCurrentUserName();
			if (data != null)
				{
					data.LastUpdate = DateTime.Now;
					data.LastUpdateUser = userReferenceName;
					data.LastUpdateLogOnUser = userReferenceName;

        await _locationRepository.UpdateAsync(data, cancellationToken);
				}

                // Data is the location's ID as it stands after the save, or null when the model
                // converted to null.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data?.LocationID
                };
            }
            else
            {
                // On a duplicate name nothing is saved and no data is returned.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ConstraintDataExists
                };
            }
        }

        /// <summary>
        /// Deletes Location by ID.
        /// </summary>
        /// <param name="id">Location ID to be deleted.</param>
        /// <param name="cancellationToken">Cancellation token to cancel the operation.</param>
        /// <returns>A task representing the asynchronous operation with JSON response indicating success or error information.</returns>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            // RefType 9 is the same reference type used below for location addresses.
            List<SqlParameter> sqlParameters = new()
            {
                new SqlParameter("@RefType", 9),
                new SqlParameter("@RefID", id),
                new SqlParameter("@SelectSuccessOnFinished", true)
            };
            DataTable dataResult;
            dataResult = await _locationRepository.ExecuteFromStoredProcedure("PA_DELETE_MASTERDATA", sqlParameters.ToArray());

            // The procedure's answer is read from the first cell of the first row as an int, and
            // only 0 counts as a refused delete. An empty result, a DBNull or any other number
            // counts as success. A non-int column throws, and this method has no catch, so the
            // exception reaches the caller.
            if (dataResult.Rows.Count > 0 && dataResult.Rows[0][0] != DBNull.Value && (int)dataResult.Rows[0][0] == 0)
            {
                var name = await _locationRepository.GetAsync(x => x.LocationID == id, cancellationToken).Select(x => x.ShortName).FirstOrDefaultAsync(cancellationToken);
                // A refused delete is reported with the location's short name so the caller can
                // show which location has dependent data. If the row can no longer be found, the
                // method falls through and reports success.
                if (name != null)
                    return new JsonResponse
                    {
                        IsSuccess = false,
                        ErrorCode = ErrorCodes.ConstraintHasChildData,
                        Data = name ?? ""
                    };
            }

            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        /// <summary>
        /// Stores full Location information (Location + Address) using Entity Framework
        /// </summary>
        /// <param name="model">Location full info model</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>JSON response indicating success or failure</returns>
        public async Task<JsonResponse> StoreFullInfoByIdAsync(LocationFullInfoIOModel model, CancellationToken cancellationToken = default)
        {
            try
            {
                // Check for duplicate names
                if (await _locationRepository.GetAsync(x => x.ShortName == model.BaseInfo.LocationName && 
                    (model.BaseInfo.LocationID == 0 || x.LocationID != model.BaseInfo.LocationID), cancellationToken).AnyAsync(cancellationToken))
                {
                    return new JsonResponse
                    {
                        IsSuccess = false,
                        ErrorCode = ErrorCodes.ConstraintDataExists
                    };
                }

                // Store Location
                var location = model.BaseInfo?.ToLocation();
                // The same user name is stamped on the location and on its address.
                string userReferenceName = _currentContextService.GetCurrentUserName();
                
                if (location != null)
                {
                    location.LastUpdate = DateTime.Now;
                    location.LastUpdateUser = userReferenceName;
                    location.LastUpdateLogOnUser = userReferenceName;

                    // The location is saved before the address so that its LocationID is set by
                    // the time it is copied into ConnectedNodeID below.
                    await _locationRepository.UpdateAsync(location, cancellationToken);
                    // Its tree node shows the short name, as the tree's generation names it.
                    await _treeNodeRepository.UpdateAsync(x => x.RefType == (int)ConnectedNodeType.Location && x.RefID == location.LocationID, x => new LogGroup { GroupName = location.ShortName }, cancellationToken);
                }

                // Store Address if provided
                if (model.AddressInfo != null)
                {
                    // Check if Address data is provided (not just default empty object)
                    bool hasAddressData = false;
                    // An AddressIOModel that matches a freshly constructed one in every property
                    // except LastUpdate counts as empty, and then no address is written. Values
                    // are compared by their ToString form, so two values with the same text count
                    // as equal.
                    var defaultAddress = new AddressIOModel();
                    foreach (var property in typeof(AddressIOModel).GetProperties())
                    {
                        if (property.Name != "LastUpdate" && 
                            property.GetValue(model.AddressInfo)?.ToString() != property.GetValue(defaultAddress)?.ToString())
                        {
                            hasAddressData = true;
                            break;
                        }
                    }
                    
                    if (hasAddressData)
                    {
                        var dataAddress = model.AddressInfo?.ToAddress();
                        if (dataAddress != null)
                        {
                            // Set minimum required fields for Address
                            if (dataAddress.ConnectedNodeType == 0)
                            {
                                // Type 9 marks the address as belonging to a location.
                                // GetFullInfoByIdAsync looks up addresses by this type and the
                                // location ID, so an address saved with any other type is not
                                // returned there.
                                dataAddress.ConnectedNodeType = (int)ConnectedNodeType.Location; // Location reference type
                            }
                            // A node ID sent with the address is kept, and only a missing one is
                            // filled from the saved location.
                            if (!dataAddress.ConnectedNodeID.HasValue)
                            {
                                dataAddress.ConnectedNodeID = location.LocationID; // Use the newly created Location ID
                            }
                            // Both null and 0 are treated as no country chosen.
                            if (dataAddress.CountryID == null || dataAddress.CountryID == 0)
                            {
                                dataAddress.CountryID = 7; // Default country
                            }
                            
                            dataAddress.LastUpdate = DateTime.Now;
                            dataAddress.LastUpdateUser = userReferenceName;
                            dataAddress.LastUpdateLogOnUser = userReferenceName;

                            // When the address carries no data, nothing is written and any
                            // existing address row is left as it is.
                            await _addressRepository.UpdateAsync(dataAddress, cancellationToken);
                        }
                    }
                }

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = location?.LocationID
                };
            }
            catch (Exception ex)
            {
                // Any exception is returned as GeneralException with its message. This includes
                // one raised in the address step after the location has already been saved.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.GeneralException,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Gets full Location information by ID using Entity Framework
        /// </summary>
        /// <param name="id">Location ID</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>JSON response with full Location information</returns>
        public async Task<JsonResponse> GetFullInfoByIdAsync(long id, CancellationToken cancellationToken = default)
        {
            try
            {
                // Get Location data
                var locationData = await _locationRepository.GetAsync(x => x.LocationID == id, cancellationToken).FirstOrDefaultAsync();
                if (locationData == null)
                {
                    return new JsonResponse
                    {
                        IsSuccess = false,
                        ErrorCode = ErrorCodes.EntityNotExisted
                    };
                }

                // Get Address data
				var addressData = await _addressRepository.GetAsync(x => x.ConnectedNodeID == id && x.ConnectedNodeType == (int)ConnectedNodeType.Location, cancellationToken)
					.Include(x => x.Country).FirstOrDefaultAsync();

				// AddressInfo stays null when no address of type 9 is linked to the location.
				var locationFullInfo = new LocationFullInfoIOModel
                {
                    BaseInfo = locationData?.ToLocationIOModel() ?? new LocationIOModel(),
                    AddressInfo = addressData?.ToAddressIOModel()
                };

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = locationFullInfo
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.DbOperationFailed,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Gets full Location information list by UserAdminID using stored procedure
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>JSON response with Location information list</returns>
        public async Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                var userAdminID = _currentContextService.GetCurrentUserId();
                
                List<SqlParameter> sqlParameters = new()
                {
                    new SqlParameter("@UserAdminID", userAdminID)
                };
                
                // The procedure filters the locations by the current user's ID.
                var dataConverted = await _locationRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_Location", sqlParameters.ToArray());
                // Rows are returned as dynamic objects together with their column type codes, so
                // the caller can render whatever columns the procedure returns.
                var result = new RtReportExpandoDataResponseModel 
                { 
                    Data = dataConverted.ToListDynamic(),
                    DicColumnTypeCode = dataConverted.ToDicTypeCode()
                };

                // A failure while loading the user-defined info settings is swallowed, so the
                // location list is still returned, just without UserDefInfosSettings.
                try 
                {
                    if (_userDefInfosSettingRepository != null)
                    {
                        var userDefType = new List<TypeOfTableUserDefInfos> { TypeOfTableUserDefInfos.Location };
                        result.UserDefInfosSettings = await _userDefInfosSettingService.GetListUserDefInfosSetting(userDefType, dataConverted, cancellationToken);
                    }
                }
                catch
                {
					// Do not throw an exception error
				}
                
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.DbOperationFailed,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Gets the select list for locations related to the current user.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token to cancel the operation.</param>
        /// <returns>A task representing the asynchronous operation with JSON response containing location select list or error information.</returns>
        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken = default)
        {
            var currentUserId = _currentContextService.GetCurrentUserId();
            List<SqlParameter> sqlParameters = new()
			{
				new SqlParameter("@UserAdminID", currentUserId)
			};
			// This uses the same per-user procedure as GetFullInfoListByUserAdminIDAsync but maps
			// the rows to select-list items. There is no catch here, so database errors reach the
			// caller instead of becoming a failed response.
			var dataConverted = await _locationRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_Location", sqlParameters.ToArray());
			var data = dataConverted.ToList<LocationSelectListItem>();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data
            };
        }
    }
}
