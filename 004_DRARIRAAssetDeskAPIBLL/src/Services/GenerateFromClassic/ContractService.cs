/*
 * Serves contract data for the API: paged and single reads of Contract entities through a
 * repository, saves that stamp the current user and time before updating, and reads and deletes
 * that go through stored procedures. The stored-procedure reads pass the current user's id as
 * @UserAdminID. They reshape the returned DataTable into a list of row dictionaries plus a column
 * type-code map, so callers get typed rows without an entity class. Every method wraps its result
 * in a JsonResponse. Only GetByIdAsync and GetFullInfoListByUserAdminIDAsync turn exceptions into
 * an InvalidRequest error; the other methods let them reach the caller.
 */
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using System.Data;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ContractService : IContractService, IScopedDependency
    {
        private readonly IRepository<Contract> _contractRepository;
        private readonly IRepository<Vendor> _vendorRepository;
        /// <summary>
        /// Used only by GetFullInfoListByUserAdminIDAsync, which builds a settings service from it.
        /// </summary>
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;
        private readonly ICurrentContextService _currentContextService;

        public ContractService(IRepository<Contract> contractRepository,
            IRepository<Vendor> vendorRepository,
            IRepository<UserDefInfosSetting> userDefInfosSettingRepository,
            ICurrentContextService currentContextService)
        {
            _contractRepository = contractRepository;
            _vendorRepository = vendorRepository;
            _userDefInfosSettingRepository = userDefInfosSettingRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Returns one page of contracts with a zero-based pageIndex; pageSize -1 means all rows,
        /// reported as PageIndex 0 with PageSize equal to the total. The total is counted on the
        /// same unfiltered query before paging, so TotalCount is the full row count whatever page
        /// is asked for.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken,
            int pageIndex, int pageSize)
        {
            var query = _contractRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();
            List<Contract> response;
            if (pageSize == -1)
            {
                // The all-rows branch applies no OrderBy, so rows come in whatever order the query
                // yields.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToContractIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            else
            {
                // Skip is pageSize * pageIndex: pageIndex 2 with pageSize 20 skips 40 rows and
                // returns rows 41 to 60. Ordering by ContractID gives Skip and Take a fixed
                // sequence to page through.
                response = await query.OrderBy(x => x.ContractID).Skip(pageSize * pageIndex)
                    .Take(pageSize)
                    .ToListAsync();
            }
            return new JsonResponse
            {
                IsSuccess = true,
                Data = response.ToContractIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// Looks up a single contract by id. A missing id still yields IsSuccess true with null
        /// Data, so callers must check Data rather than IsSuccess. Any exception from the query or
        /// mapping becomes an InvalidRequest response carrying the exception message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var query = await _contractRepository.GetAsync(x => x.ContractID == id, cancellationToken)
                    .FirstOrDefaultAsync();
                ContractIOModel? contract = query?.ToContractIOModel();
                if (contract is not null)
                {
                    if (contract.PartnerRefType == (int)TypeOfContractPartner.Vendor)
                    {
                        var vendor = _vendorRepository.GetAsync(x => x.VendorID == contract.PartnerRefID, cancellationToken).FirstOrDefault();
                    }
                }

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = contract
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.InvalidRequest,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Maps the incoming model to an entity and stamps LastUpdate with local server time and
        /// both user fields with the current user name. It then hands the entity to the
        /// repository's UpdateAsync. A null model skips the write and still returns IsSuccess true
        /// with null Data; otherwise Data is the entity's ContractID.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(ContractIOModel? model,
            CancellationToken cancellationToken)
        {
            var contract = model?.ToContract();
            var username = _currentContextService.GetCurrentUserName();
            if (contract is not null)
            {
                contract.LastUpdate = DateTime.Now;
                contract.LastUpdateUser = username;
                contract.LastUpdateLogOnUser = username;
                await _contractRepository.UpdateAsync(contract, cancellationToken);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = contract?.ContractID
            };
        }

        /// <summary>
        /// Runs the assigned-contract stored procedure with the model's filter values plus the
        /// current user's id. There is no try/catch here, so database or cast failures propagate to
        /// the caller.
        /// </summary>
        public async Task<JsonResponse> GetByRefTypeAsync(ContractSqlParamsIOModel model,
            CancellationToken cancellationToken)
        {
            List<SqlParameter> parameters = new()
            {
                new SqlParameter("@AssignRefType", model.AssignRefType),
                new SqlParameter("@AssignRefID",model.AssignRefID),
                new SqlParameter("@UserAdminID", _currentContextService.GetCurrentUserId()),
                new SqlParameter("@ContractNo", model.ContractNo),
                new SqlParameter("@ValidContractGroupTypes", model.ValidContractGroupTypes),
                new SqlParameter("@ValidContractStatus", model.ValidContractStatus)
            };
            var table = await _contractRepository.ExecuteFromStoredProcedure(
                   "ADW_ContractManagement_AssignedContract", parameters.ToArray());

            // The DataTable is flattened into row dictionaries and a column-name-to-type-code map,
            // the same shape GetFullInfoListByUserAdminIDAsync returns.
            RtReportExpandoDataResponseModel rtReportExpandoData = new()
            {
                Data = (List<Dictionary<string, object>>)table.ToListDynamic(),
                DicColumnTypeCode = table.ToDicTypeCode()
            };
            return new JsonResponse
            {
                IsSuccess = true,
                Data = rtReportExpandoData
            };
        }

        public async Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(
            Dictionary<string,KeyValuePair<TypeCode, object?>> rtFilter,
            CancellationToken cancellationToken)
        {
            try
            {
                List<SqlParameter> parameters =
                [
                    new SqlParameter("@UserAdminID", _currentContextService.GetCurrentUserId())
                ];

                parameters.FillSQLParameter(rtFilter);

                DataTable table = await _contractRepository.ExecuteFromStoredProcedure(
                    "ADW_ContractManagement_Contract", parameters.ToArray());

                RtReportExpandoDataResponseModel rtReportExpandoData = new()
                {
                    Data = (List<Dictionary<string, object>>)table.ToListDynamic(),
                    DicColumnTypeCode = table.ToDicTypeCode()
                };
                try
                {
                    // User-defined info settings for the contract table are an extra step. Any
                    // exception here is caught and discarded, which leaves UserDefInfosSettings
                    // unset while the report itself still returns successfully.
                    if (_userDefInfosSettingRepository is not null)
                    {
                        var typeOfTable = new List<TypeOfTableUserDefInfos> { TypeOfTableUserDefInfos.Contract };
                        // The settings service is built directly from this service's repository
                        // and context rather than injected. It is given the contract table type
                        // together with the stored procedure's result table.
                        var ser = new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService);
                        List<UserDefInfosSettingIOModel> rtUserDefInfosSettingIOModel =
                            await ser.GetListUserDefInfosSetting(typeOfTable, table, cancellationToken);

                        rtReportExpandoData.UserDefInfosSettings = rtUserDefInfosSettingIOModel;
                    }
                }
                catch (Exception ex) { }
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = rtReportExpandoData
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.InvalidRequest,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            var parameters = new List<SqlParameter> { new("@ContractID", id) };

            _ = await _contractRepository.ExecuteFromStoredProcedure(
                        "ADW_ContractManagement_Contract_Delete", parameters.ToArray());
            return new JsonResponse { IsSuccess = true };
        }
    }
}
