/*
 * Manages contract assignments through JsonResponse envelopes, with paged listing, lookup by ID,
 * save and delete, plus two special operations. GetByAssignRefTypeAndContractIDAsync picks a
 * stored procedure by assignment reference type. It runs that procedure with the contract, the
 * current user and a set flag, then converts the resulting rows with ListConverter into select
 * list items. PutAsListAsync applies a batch of changes in a fixed order: deletions by ID, then
 * updates, then additions inserted together. Saved records get their audit fields from the current
 * user name and the local time.
 */
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ContractAssignmentService : IContractAssignmentService, IScopedDependency
    {
        private readonly IRepository<ContractAssignment> _contractAssignmentRepository;
        private readonly ICurrentContextService _currentContextService;

        public ContractAssignmentService(
           IRepository<ContractAssignment> contractAssignmentRepository, 
           ICurrentContextService currentContextService)
        {
            _contractAssignmentRepository = contractAssignmentRepository;
            _currentContextService = currentContextService;
        }

        #region CRUD

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // TotalCount comes from the whole query before Skip and Take. A pageSize of -1 returns
            // every row, with PageIndex 0 and PageSize equal to the total.
            var items = _contractAssignmentRepository.GetAsync(x => true, cancellationToken, null);
            var total = items.Count();

            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await items.ToListAsync()).ToContractAssignmentIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Paging is ordered by ContractAssignmentID and zero-based: pageIndex 0 with pageSize
            // 25 returns the first 25 rows, and pageIndex 1 returns the next 25.
            List<ContractAssignment>? lstData = await items
                         .OrderBy(x => x.ContractAssignmentID)
                         .Skip(pageSize * pageIndex)
                         .Take(pageSize)
                         .ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = lstData.ToContractAssignmentIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An ID that is not found yields success with null Data. Only a thrown exception
                // gives a failed response carrying the common error code and the message.
                ContractAssignment? item = await _contractAssignmentRepository.GetAsync(x => x.ContractAssignmentID == id, cancellationToken, null).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = item?.ToContractAssignmentIOModel()
                };
            }
            catch (Exception exception)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Exception_Common_ErrorCode,
                    Message = exception.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ContractAssignmentIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the write and still reports success with null Data. Otherwise the
            // audit fields are set, and the returned ID is the one on the record after
            // UpdateAsync.
            ContractAssignment? record = model?.ToContractAssignment();

            var username = _currentContextService.GetCurrentUserName();
            if (record != null)
            {
                record.LastUpdate = DateTime.Now;
                record.LastUpdateUser = username;
                record.LastUpdateLogOnUser = username;

                await _contractAssignmentRepository.UpdateAsync(record, cancellationToken);
            }

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = record?.ContractAssignmentID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletes by ID only and reports success whether or not a row matched. Unlike
            // appointment deletion, no related reminders are touched.
            await _contractAssignmentRepository.DeleteAsync(x => x.ContractAssignmentID == id, cancellationToken);

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }

        #endregion

        #region Special

        /// <summary>
        /// Dispatches on assignRefType to one stored procedure per type. The same three parameters
        /// are built once and passed to whichever procedure runs.
        /// </summary>
        public async Task<JsonResponse> GetByAssignRefTypeAndContractIDAsync(TypeOfContractAssignRefType assignRefType, long contractid, bool isSet, CancellationToken cancellationToken)
        {
            // A contractid of 0 is sent as SQL NULL rather than 0, and isSet is sent as the
            // integer 1 or 0. The caller's user ID is always included.
            List<SqlParameter> lstFormattedSqlParameter = new List<SqlParameter>() {
                { new SqlParameter("@ContractID", contractid == 0 ? (object)DBNull.Value : contractid) },
                { new SqlParameter("@UserAdminID", _currentContextService.GetCurrentUserId()) },
                { new SqlParameter("@IsSet", Convert.ToInt32(isSet))} };

            switch(assignRefType){
                // OwnerBusinessUnit and Employee call different procedures, but both map their
                // rows into ContractAssignEmployeeSelectListItem.
                case TypeOfContractAssignRefType.OwnerBusinessUnit :
                    var responseOwnerBusinessUnit = await _contractAssignmentRepository.ExecuteFromStoredProcedure("ADW_ContractManagement_Contract_AssignResponsible", lstFormattedSqlParameter.ToArray());
                    return new JsonResponse()
                    {
                        IsSuccess = true,
                        Data = ListConverter.ToList<ContractAssignEmployeeSelectListItem>(responseOwnerBusinessUnit)
                    };
                case TypeOfContractAssignRefType.Employee :
                    var responseAssignEmployee = await _contractAssignmentRepository.ExecuteFromStoredProcedure("ADW_ContractManagement_Contract_AssignEmployee", lstFormattedSqlParameter.ToArray());
                    return new JsonResponse()
                    {
                        IsSuccess = true,
                        Data = ListConverter.ToList<ContractAssignEmployeeSelectListItem>(responseAssignEmployee)
                    };
                case TypeOfContractAssignRefType.Object :
                    var responseAssignObject = await _contractAssignmentRepository.ExecuteFromStoredProcedure("ADW_ContractManagement_Contract_AssignObject", lstFormattedSqlParameter.ToArray());
                    return new JsonResponse()
                    {
                        IsSuccess = true,
                        Data = ListConverter.ToList<ContractAssignObjectSelectListItem>(responseAssignObject)
                    };
                case TypeOfContractAssignRefType.Contract :
                    var responseAssignContract = await _contractAssignmentRepository.ExecuteFromStoredProcedure("ADW_ContractManagement_Contract_AssignContract", lstFormattedSqlParameter.ToArray());
                    return new JsonResponse()
                    {
                        IsSuccess = true,
                        Data = ListConverter.ToList<ContractAssignContractSelectListItem>(responseAssignContract)
                    };
                case TypeOfContractAssignRefType.SWLicense :
                    var responseAssignSWLicense = await _contractAssignmentRepository.ExecuteFromStoredProcedure("ADW_ContractManagement_Contract_AssignSWLicense", lstFormattedSqlParameter.ToArray());
                    return new JsonResponse()
                    {
                        IsSuccess = true,
                        Data = ListConverter.ToList<ContractAssignSWLicenseSelectListItem>(responseAssignSWLicense)
                    };
                // Any other value, including an undefined enum cast, gives a failed response with
                // no data, error code or message.
                default:
                    return new JsonResponse()
                    {
                        IsSuccess = false
                    };
            }
        }

        /// <summary>
        /// A null model does nothing and still reports success.
        /// </summary>
        public async Task<JsonResponse> PutAsListAsync(ContractAssignmentUpdateModel model, CancellationToken cancellationToken)
        {
            if(model != null)
            {
                var newAssignedList = new List<ContractAssignment>();
                var username = _currentContextService.GetCurrentUserName();

                // Each deletion is a separate DeleteAsync call by ID, and deletions run before
                // updates and additions.
                if (model.contractAssignmentList_Delete != null && model.contractAssignmentList_Delete.Count > 0)
                {
                    foreach (var assignId in model.contractAssignmentList_Delete)
                    {
                        await _contractAssignmentRepository.DeleteAsync(x => x.ContractAssignmentID == assignId, cancellationToken);
                    }
                }

                if (model.contractAssignmentList_Update != null && model.contractAssignmentList_Update.Count > 0)
                {
                    foreach (var updateModel in model.contractAssignmentList_Update)
                    {
                        // Null entries in the update list are skipped. Each remaining entry is
                        // converted, stamped and updated on its own.
                        if (updateModel != null)
                        {
                            var record = updateModel.ToContractAssignment();
                            record.LastUpdate = DateTime.Now;
                            record.LastUpdateUser = username;
                            record.LastUpdateLogOnUser = username;
                            await _contractAssignmentRepository.UpdateAsync(record, cancellationToken);
                        }
                    }
                }

                // Additions are collected and inserted with a single AddRangeAsync call. If the
                // add list holds only nulls, that call receives an empty list.
                if (model.contractAssignmentList_Add != null && model.contractAssignmentList_Add.Count > 0)
                {
                    foreach (var addModel in model.contractAssignmentList_Add)
                    {
                        if (addModel != null)
                        {
                            var record = addModel.ToContractAssignment();
                            record.LastUpdate = DateTime.Now;
                            record.LastUpdateUser = username;
                            record.LastUpdateLogOnUser = username;
                            newAssignedList.Add(record);
                        }
                    }

                    await _contractAssignmentRepository.AddRangeAsync(newAssignedList, cancellationToken);
                }
            }

            // An exception in any step propagates out of the method and skips the later steps.
            // Success is reported only after all three steps finish.
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }

        #endregion
    }
}
