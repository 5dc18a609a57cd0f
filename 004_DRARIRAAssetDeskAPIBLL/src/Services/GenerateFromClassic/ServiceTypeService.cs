/*
 * Manages ServiceType records through paged and single reads, a duplicate-checked save, a select
 * list, and a delete and a full report that both run through stored procedures. Every method
 * answers with a JsonResponse. Saves stamp the local time and the current user's name from
 * ICurrentContextService onto the entity before writing. The full report combines the stored
 * procedure's rows with user-defined field settings, which come from a UserDefInfosSettingService
 * built from this service's settings repository and context service.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using System.Data;
using DRARIRA.CommonFunct.Classes;
using System.Linq;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ServiceTypeService : IServiceTypeService, IScopedDependency
    {
        private readonly IRepository<Model.Entities.GenerateFromClassic.ServiceType> _serviceTypeRepository;
        #region User Defined Setting
        /// <summary>
        /// Used only to build the UserDefInfosSettingService in GetFullInfoListAsync.
        /// </summary>
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;
        /// <summary>
        /// Supplies the user name for save stamps and is passed on to the settings service.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;
        #endregion
        public ServiceTypeService(IRepository<Model.Entities.GenerateFromClassic.ServiceType> serviceTypeRepository, IRepository<UserDefInfosSetting> userDefInfosSettingRepository, ICurrentContextService currentContextService)
        {
            _serviceTypeRepository = serviceTypeRepository;
            #region User Defined Setting
            _userDefInfosSettingRepository = userDefInfosSettingRepository;
            _currentContextService = currentContextService;
            #endregion
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var serviceType = _serviceTypeRepository.GetAsync(x => true, cancellationToken);
            // Counted on the unpaged query, so TotalCount is the full row count on every page.
            var total = serviceType.Count();
            // A pageSize of -1 returns every row unordered as one page whose PageSize equals the
            // total.
            if (pageSize == -1)
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await serviceType.ToListAsync()).ToServiceTypeIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            // Example: pageIndex 0 and pageSize 25 skip nothing and return the 25 rows with the
            // lowest IDs.
            var serviceTypes = await serviceType
                                .OrderBy(x => x.ServiceTypeID)
                                .Skip(pageSize * pageIndex)
                                        .Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = serviceTypes.ToServiceTypeIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID gives a success with null Data; only a thrown exception produces
                // the ObjectValidations failure.
                var serviceType = await _serviceTypeRepository.GetAsync(x => x.ServiceTypeID == id, cancellationToken).FirstOrDefaultAsync();
                var serviceTypeIOModel = serviceType?.ToServiceTypeIOModel();
                
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = serviceTypeIOModel
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.ObjectValidations,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ServiceTypeIOModel model, CancellationToken cancellationToken)
        {
            // The save is refused as a duplicate when a record has the same name and the same
            // description, and an empty description in the model also matches a null one stored.
            // The ID condition keeps a record out of its own check: with ServiceTypeID 0 every row
            // is compared, while editing ID 5 compares only rows whose ID is not 5, so re-saving
            // record 5 unchanged passes.
            if (!await _serviceTypeRepository.GetAsync(x => x.ServiceTypeName == model.ServiceTypeName
                && (x.Description == model.Description || (model.Description == "" && x.Description == null))
                && (model.ServiceTypeID == 0 || x.ServiceTypeID != model.ServiceTypeID), cancellationToken).AnyAsync(cancellationToken))
            {
                // A null converted entity skips the write and returns success with null Data.
                var serviceType = model?.ToServiceType();
                var user = _currentContextService.GetCurrentUserName();
                if (serviceType != null) 
                { 
                    // DateTime.Now is local server time; the same user name fills both user
                    // fields.
                    serviceType.LastUpdate = DateTime.Now;
                    serviceType.LastUpdateUser = user;
                    serviceType.LastUpdateLogOnUser = user;
                    await _serviceTypeRepository.UpdateAsync(serviceType, cancellationToken, true);
                }
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = serviceType?.ServiceTypeID
                };
            }
            else
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.DuplicateRecord
                };
            }
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletion is left to the stored procedure, keyed by the ID; its result is not
            // inspected, so success is returned once the call finishes without throwing.
            var parameters = new List<SqlParameter>
            {
                new SqlParameter("@ServiceTypeID", id)
            };
            await _serviceTypeRepository.ExecuteFromStoredProcedure("ADW_Commercial_II_ServiceType_Delete", parameters.ToArray());
            return new JsonResponse { IsSuccess = true };
        }

        public async Task<JsonResponse> GetFullInfoListAsync(CancellationToken cancellationToken)
        {
            try
            {
                // The same stored procedure result feeds both the dynamic row list and the column
                // type code dictionary through ListConverter.
                var srDataList = await _serviceTypeRepository.ExecuteFromStoredProcedure("ADW_Commercial_II_ServiceType");

                var report = new RtReportExpandoDataResponseModel
                {
                    Data = ListConverter.ToListDynamic(srDataList),
                    DicColumnTypeCode = ListConverter.ToDicTypeCode(srDataList)
                };
                #region User Defined Setting
                // Settings are optional: any exception here is swallowed, and the report is still
                // returned without settings assigned.
                try
                {
                    if (_userDefInfosSettingRepository != null)
                    {
                        // Built directly rather than injected, reusing this service's settings
                        // repository and context service, and given the ServiceType table type
                        // together with the raw procedure rows.
                        var userDefInfosSettingService = new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService);
                        // The settings of the service types' own user-defined fields.
                        var tableType = new List<TypeOfTableUserDefInfos> { TypeOfTableUserDefInfos.ServiceType };
                        report.UserDefInfosSettings = await userDefInfosSettingService.GetListUserDefInfosSetting(tableType, srDataList, cancellationToken);
                    }
                }
                catch
                {
                }
                #endregion

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = report
                };
            }
            catch (Exception ex)
            {
                // Failures from the stored procedure or the conversion come back as
                // ObjectValidations with the exception message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.ObjectValidations,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
        {
            // The projection runs inside the query, so only these four columns are read; the list
            // is neither ordered nor paged.
            var list = await _serviceTypeRepository.GetQuery()
                .Select(serviceType =>
                new ServiceTypeSelectListItem
                { 
                    ServiceTypeID = serviceType.ServiceTypeID,
                    ServiceTypeName = serviceType.ServiceTypeName,
                    Description = serviceType.Description,
                    DeviceTypeID = serviceType.DeviceTypeID
                }).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = list
            };
        }

    }
}
