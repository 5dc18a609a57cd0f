/*
 * Exposes contract groups to the API layer, wrapping every result in a JsonResponse. Reads and
 * writes of single rows go through the generic ContractGroup repository and the entity/IO-model
 * mapping extensions, while the user-scoped listing and the delete run named stored procedures
 * through the same repository. The current user comes from ICurrentContextService: its name stamps
 * the audit fields on store, and its id filters the procedure-based lists. Only GetByIdAsync and
 * GetFullInfoListByUserAdminIDAsync catch exceptions and turn them into an AjaxException response;
 * the other methods let failures reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Scoped service, so one instance and its repository are shared by all calls within a single
    /// scope.
    /// </summary>
    public class ContractGroupService : IContractGroupService, IScopedDependency
    {
        private readonly IRepository<ContractGroup> _contractGroupRepository;
        private readonly ICurrentContextService _currentContextService;

        public ContractGroupService(
              IRepository<ContractGroup> contractGroupRepository
            , ICurrentContextService currentContextService
        )
        {
            _contractGroupRepository = contractGroupRepository;
            _currentContextService = currentContextService;
        }
        /// <summary>
        /// A pageSize of -1 returns every row; any other value pages by ContractGroupID.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _contractGroupRepository.GetAsync(x => true, cancellationToken);
            // The count runs synchronously over the unpaged query, so TotalCount is always the
            // full row count rather than the size of the returned page.
            var total = query.Count();

            // In the return-everything case the response reports page 0 with PageSize equal to the
            // total, so a client can treat it as one page holding all rows.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToContractGroupIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }
            // Ordering by ID gives Skip/Take a stable sequence; for example, pageIndex 2 with
            // pageSize 10 skips 20 rows and returns rows 21 to 30.
            var records = await query.OrderBy(x => x.ContractGroupID).Skip(pageSize * pageIndex)
                                        .Take(pageSize)
                                        .ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = records.ToContractGroupIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown id yields null from FirstOrDefaultAsync, and the null-conditional
                // mapping then returns a successful response with null Data rather than an error.
                var model = await _contractGroupRepository.GetAsync(x => x.ContractGroupID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = model?.ToContractGroupIOModel(),
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.AjaxException,
                    Message = ex.Message,
                };
            }
        }
        /// <summary>
        /// A null model produces a null entity, so nothing is written and the response still
        /// reports success with null Data.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(IOModels.GenerateFromClassic.ContractGroupIOModel model, CancellationToken cancellationToken)
        {
            var entity = model?.ToContractGroup();
            string username = _currentContextService.GetCurrentUserName();
            
            if (entity != null)
            {
                // Audit fields are set on the server just before saving and overwrite whatever the
                // client sent, with both user fields set to the same current user name.
                entity.LastUpdate = DateTime.Now;
                entity.LastUpdateUser = username;
                entity.LastUpdateLogOnUser = username;
                await _contractGroupRepository.UpdateAsync(entity, cancellationToken);
            }
            
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = entity?.ContractGroupID,
            };
        }
        /// <summary>
        /// Returns rows from the stored procedure as dynamic records together with a map of column
        /// type codes, so a caller can render columns it does not know in advance.
        /// </summary>
        public async Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken)
        {
            try
            {
                // The procedure receives the current user's id, so the rows depend on who is
                // calling.
                var parametersModel = new List<SqlParameter>() {
                    new SqlParameter("@UserAdminID", _currentContextService.GetCurrentUserId()),
                };
                // Runs the same procedure with the same parameter as GetSelectListAsync; only the
                // shaping of the result differs.
                var dt = await _contractGroupRepository.ExecuteFromStoredProcedure("ADW_ContractManagement_ContractGroup", parametersModel.ToArray());

                var model = new RtReportExpandoDataResponseModel()
                {
                    Data = dt.ToListDynamic(),
                    DicColumnTypeCode = dt.ToDicTypeCode()
                };

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = model,
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.AjaxException,
                    Message = ex.Message,
                };
            }
        }
        /// <summary>
        /// Deletion goes through a stored procedure keyed by the group ID rather than through the
        /// repository's own delete, and success is reported whenever the call does not throw.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            var parameters = new List<SqlParameter>()
            {
                new SqlParameter("@ContractGroupID", id)
            };
            await _contractGroupRepository.ExecuteFromStoredProcedure("ADW_ContractManagement_ContractGroup_Delete", parameters.ToArray());

            return new JsonResponse()
            {
                IsSuccess = true,
            };
        }
        /// <summary>
        /// Runs the user-scoped procedure and maps each row to ContractGroupSelectListItem for
        /// select boxes; there is no try/catch here, so a failure reaches the caller.
        /// </summary>
        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
        {
            long userID = _currentContextService.GetCurrentUserId();

            var parametersModel = new List<SqlParameter>() {
                new SqlParameter("@UserAdminID", userID)
            };

            var records = await _contractGroupRepository.ExecuteFromStoredProcedure("ADW_ContractManagement_ContractGroup", parametersModel.ToArray());

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = records.ToList<ContractGroupSelectListItem>()
            };
        }
    }
}
