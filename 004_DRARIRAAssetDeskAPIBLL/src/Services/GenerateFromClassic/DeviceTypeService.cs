/*
 * Handles listing, lookup, saving, deletion, filtered reporting and per-user select lists for
 * device types through a repository plus stored procedures and a SQL function. Listing and single
 * lookups read the repository's query. Saving first checks for a name clash and records the stored
 * group of the type, then stamps audit fields and writes the entity, and finally runs a stored
 * procedure when the group has moved. Reporting and the select list take the current user's ID
 * from the context service, so the rows returned depend on that user's object rights.
 */
using System.Linq.Expressions;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System.Data;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class DeviceTypeService : IDeviceTypeService, IScopedDependency
    {
        private readonly IRepository<DeviceType> _deviceTypeRepository;
        private readonly ICurrentContextService _currentContextService;

        public DeviceTypeService(IRepository<DeviceType> deviceTypeRepository, ICurrentContextService currentContextService)
        {
            _deviceTypeRepository = deviceTypeRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // One query serves both the count and the page, so TotalCount always covers every
            // device type, not just the requested page.
            var deviceTypeList = _deviceTypeRepository.GetAsync(x => true, cancellationToken);

            var total = deviceTypeList.Count();

            // A pageSize of -1 turns paging off: all rows are returned, and the response reports
            // PageIndex 0 with PageSize equal to the total.
            if (pageSize == -1)
                return new JsonResponse
                    { IsSuccess = true, Data = (await deviceTypeList.ToListAsync()).ToDeviceTypeIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };

            // pageIndex is zero-based, and ordering by DeviceTypeID keeps pages stable across
            // calls; for example pageIndex 2 with pageSize 20 skips 40 rows and returns rows 41 to
            // 60.
            List<DeviceType> deviceTypes = await deviceTypeList.OrderBy(x => x.DeviceTypeID).Skip(pageSize * (pageIndex)).Take(pageSize).ToListAsync();

            return new JsonResponse
                { IsSuccess = true, Data = deviceTypes.ToDeviceTypeIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var deviceType = await _deviceTypeRepository.GetAsync(x => x.DeviceTypeID == id, cancellationToken).FirstOrDefaultAsync();
                // An unknown ID is not treated as an error: the response still succeeds, with null
                // Data.
                var result = deviceType is not null ? deviceType.ToDeviceTypeIOModel() : null;
                return new JsonResponse { IsSuccess = true, Data = result };
            }
            catch (Exception ex)
            {
                // Any exception is turned into a failed response that carries the exception
                // message instead of being rethrown.
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GenericError, Message = ex.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(DeviceTypeIOModel? model, CancellationToken cancellationToken)
        {
            // A name clash blocks the save. When the model's group is 10, only types in group 10
            // count; otherwise only types outside group 10 count. For example, a model "X" in
            // group 5 clashes with an existing "X" in group 7 but not with one in group 10. When
            // DeviceTypeID is non-zero, the row being edited is excluded from the check.
            if (!await _deviceTypeRepository.GetAsync(x => x.TypeName == model.TypeName && ((model.DeviceGroupID == 10 && x.DeviceGroupID==model.DeviceGroupID) || (model.DeviceGroupID != 10 && x.DeviceGroupID != 10)) && (model.DeviceTypeID.Equals(0) || x.DeviceTypeID != model.DeviceTypeID), cancellationToken).AnyAsync(cancellationToken))
            {
                // Both reads must run before UpdateAsync, because afterwards the stored group
                // already equals the new one and no change could be detected. For a new type (ID
                // 0) the flag is false.
                bool IsDeviceGroupChanged = await _deviceTypeRepository.GetAsync(x => model.DeviceTypeID != 0 && (x.DeviceTypeID == model.DeviceTypeID && x.DeviceGroupID != model.DeviceGroupID), cancellationToken).AnyAsync(cancellationToken);
                var oldDeviceGroupID = await _deviceTypeRepository.GetAsync(x => x.DeviceTypeID == model.DeviceTypeID, cancellationToken).Select(x => x.DeviceGroupID).FirstOrDefaultAsync(cancellationToken);

                var devicetype = model?.ToDeviceType();

                var userName = _currentContextService.GetCurrentUserName();

                if (devicetype is not null && model is not null)
                {
                    // Audit fields are set on every save, with the current user name written to
                    // both user columns.
                    devicetype.LastUpdate = DateTime.Now;
                    devicetype.LastUpdateUser = userName;
                    devicetype.LastUpdateLogOnUser = userName;

                    await _deviceTypeRepository.UpdateAsync(devicetype, cancellationToken);

                    // The stored procedure gets the old and new group IDs, and it runs only after
                    // the entity itself has been written.
                    if (IsDeviceGroupChanged)
                    {
                        List<SqlParameter> parameters = new List<SqlParameter>()
                {
                    new SqlParameter() { ParameterName = "@DeviceTypeID", Value = devicetype.DeviceTypeID },
                    new SqlParameter() { ParameterName = "@DeviceGroupID", Value = oldDeviceGroupID },
                    new SqlParameter() { ParameterName = "@NewDeviceGroupID", Value = devicetype.DeviceGroupID }
                };

                        await _deviceTypeRepository.ExecuteFromStoredProcedure("ADW_Organisation_Orga_DeviceType_UpdateDeviceGroup", parameters.ToArray());
                    }
                }

                // On success the response carries the saved type's DeviceTypeID.
                return new JsonResponse { IsSuccess = true, Data = devicetype?.DeviceTypeID };
            }

            // Reached only when the name clash check above found a matching type.
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GenericErrorAnderesKonzeptBereitsVorhanden };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            List<SqlParameter> parameters = new List<SqlParameter>()
            {
                new SqlParameter() { ParameterName = "@DeviceTypeID", Value = id }
            };

            // Deletion is left entirely to the stored procedure. The response reports success
            // whenever the call returns without throwing.
            await _deviceTypeRepository.ExecuteFromStoredProcedure("ADW_Organisation_Orga_DeviceType_Delete", parameters.ToArray());

            return new JsonResponse { IsSuccess = true };
        }

        public async Task<JsonResponse> GetFullInfoListByFilterAsync(Dictionary<string, KeyValuePair<TypeCode, object?>> rtFilter, CancellationToken cancellationToken)
        {
            try
            {
                List<SqlParameter> parameters = new List<SqlParameter>()
                {
                    new SqlParameter() { ParameterName = "@UserAdminID", Value = _currentContextService.GetCurrentUserId() },
                    new SqlParameter() { ParameterName = "@ObjectRight", Value = 2 }
                };

                // The caller's filter entries are added after the two fixed parameters, into the
                // same list.
                parameters.FillSQLParameter(rtFilter);

                DataTable data = await _deviceTypeRepository.ExecuteFromStoredProcedure("ADW_Organisation_Orga_DeviceType", parameters.ToArray());

                // The DataTable is returned as dynamic rows together with a map of each column's
                // type code, so the client can interpret the values.
                var result = new RtReportExpandoDataResponseModel
                {
                    Data = data.ToListDynamic(),
                    DicColumnTypeCode = data.ToDicTypeCode()
                };

                return new JsonResponse { IsSuccess = true, Data = result };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode=ErrorCodes.GenericError, Message = ex.Message };
            }
        }
        
        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
        {
            // All device types are loaded ordered by name. RemoveAll below keeps this order while
            // it drops entries.
            var assetTypeList = await _deviceTypeRepository.GetQuery()
                .OrderBy(x => x.TypeName)
                .Select(deviceType =>
                new AssetTypeSelectListItem
                {
                    AssetTypeID = deviceType.DeviceTypeID,
                    AssetTypeName = deviceType.TypeName,
                    AssetGroupID = deviceType.DeviceGroupID,
                }).ToListAsync();

            try
            {
                // The table-valued function returns each device type with the current user's
                // object right for it.
                string sqlQuery = "SELECT * FROM GetUserDeviceTypeWithObjectRight(" + _currentContextService.GetCurrentUserId().ToString() + ")";
                var listWithDeviseTypeAndObjectRight = (await _deviceTypeRepository.ExecuteFromSql(sqlQuery)).ToList<AssetTypeObjectRight>();

                var lstdevicetypewithrightread = listWithDeviseTypeAndObjectRight.Where(x => x.ObjectRight >= 2);

                // Only types for which the user has an ObjectRight of at least 2 are kept; any
                // type missing from the function's result is removed.
                assetTypeList.RemoveAll(item => !lstdevicetypewithrightread.Select(y => y.DeviceTypeID).Contains(item.AssetTypeID));
            }
            catch
            {
                // If the rights lookup fails, the list is emptied rather than left unfiltered, and
                // the response still reports success.
                assetTypeList.Clear();
            }

            return new JsonResponse { IsSuccess = true, Data = assetTypeList };
        }

    }
}
