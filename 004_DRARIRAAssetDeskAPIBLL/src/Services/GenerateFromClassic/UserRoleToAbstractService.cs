/*
 * Reads and writes the rows that link user roles to abstract objects, all through one injected
 * repository. It offers paged reads, lookup by ID, store and delete, and it reads rights through
 * stored procedures whose result sets are mapped into models. The set methods replace rights in
 * two steps: they first delete the matching rows for a role or an object, then add the incoming
 * entries that are not flagged as deleted. Every method returns a JsonResponse whose IsSuccess
 * flag reports the outcome. No state is kept between calls apart from the repository.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class UserRoleToAbstractService : IUserRoleToAbstractService, IScopedDependency
    {
        #region Dependancy Injectioin  

        private readonly IRepository<UserRoleToAbstract> _userRoleToAbstractRepository;
        public UserRoleToAbstractService(IRepository<UserRoleToAbstract> userRoleToAbstractRepository)
        {
            _userRoleToAbstractRepository = userRoleToAbstractRepository;
        }

        #endregion

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {

            // The repository returns a query that matches every row and is not yet materialized,
            // so it can be counted, paged or listed later. The count runs synchronously over all
            // rows before any paging, so TotalCount is the full row count rather than the size of
            // the page.
            var _tempUserRole = _userRoleToAbstractRepository.GetAsync(x => true, cancellationToken);
            var _totalCount = _tempUserRole.Count();

            // A pageSize of -1 returns every row unpaged, and PageSize then reports the row count.
            // For example, with 37 rows the response has PageIndex 0, PageSize 37 and TotalCount
            // 37.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await _tempUserRole.ToListAsync()).ToUserRoleToAbstractIOModel(),
                    PageIndex = 0,
                    PageSize = _totalCount,
                    TotalCount = _totalCount
                };
            }

            // Ordering by ID keeps the pages stable between calls, and pageIndex is zero-based.
            // For example, pageSize 20 with pageIndex 2 skips 40 rows and returns rows 41 to 60.
            IEnumerable<UserRoleToAbstract> _result = await _tempUserRole.OrderBy(x => x.UserRoleToAbstractID).Skip(pageSize * pageIndex).Take(pageSize)
                                          .ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = _result.ToUserRoleToAbstractIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = _totalCount
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID leaves _result null, so the response still succeeds and carries
                // null Data.
                var _result = await _userRoleToAbstractRepository.GetAsync(x => x.UserRoleToAbstractID == id, cancellationToken)
                                .FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = _result?.ToUserRoleToAbstractIOModel()
                };
            }
            catch (Exception ex)
            {
                // Unlike the other methods in this class, any exception is caught here and turned
                // into an InternalServerError response that carries the exception message.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.InternalServerError,
                    Message = ex.Message
                };
            }
        }


        public async Task<JsonResponse> StoreAsync(UserRoleToAbstractIOModel model, CancellationToken cancellationToken)
        {
            // A null model yields a null entity, so nothing is written and the response succeeds
            // with null Data.
            UserRoleToAbstract userroletoabstract = model?.ToUserRoleToAbstract();
            if (userroletoabstract != null)
            {
                await _userRoleToAbstractRepository.UpdateAsync(userroletoabstract, cancellationToken);
            }
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = userroletoabstract?.UserRoleToAbstractID
            };
        }


        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The rows are removed by predicate and the number matched is never checked, so
            // deleting an unknown ID also reports success.
            await _userRoleToAbstractRepository.DeleteAsync(x => x.UserRoleToAbstractID == id, cancellationToken);

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }

        public async Task<JsonResponse> GetUserDefFieldRightByRoleIDAsync(int roleId, CancellationToken cancellationToken)
        {
            List<SqlParameter> paramlist = new List<SqlParameter>() { new SqlParameter("@UserRoleID", roleId) };
            // The role ID is sent as @UserRoleID, and ListConverter maps the returned rows into
            // AbstractRightToFieldUserdefModel items.
            List<AbstractRightToFieldUserdefModel> _result = (ListConverter.ToList<AbstractRightToFieldUserdefModel>(await _userRoleToAbstractRepository.ExecuteFromStoredProcedure("ADW_Organisation_UserManagement_AbstrRightToFieldUserdef", paramlist.ToArray()))).ToList();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = _result
            };
        }

        public async Task<JsonResponse> GetContractRightByRoleIDAsync(int roleId, CancellationToken cancellationToken)
        {
            List<SqlParameter> paramlist = new List<SqlParameter>() { new SqlParameter("@UserRoleID", roleId) };
            // This follows the same pattern as the user-defined-field query, but calls a different
            // procedure and maps the rows to ContractTreeData.
            List<ContractTreeData> _result = (ListConverter.ToList<ContractTreeData>(await _userRoleToAbstractRepository.ExecuteFromStoredProcedure("ADW_Organisation_UserManagement_AbstrRightToContract", paramlist.ToArray()))).ToList();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = _result
            };
        }






        public async Task<JsonResponse> SetRightsToUserDefFieldsByRoleIdAsync(List<UserRoleToAbstractIOModel> model,
            CancellationToken cancellationToken)
        {
            if (model != null && model?.Count > 0)
            {
                // The role comes from the first entry only, so every row of that role with
                // AbstractRefType 7 or 8 is removed, whatever roles the later entries name. For
                // example, if two entries are sent and one is flagged IsDeleted, all type 7 and 8
                // rows of the role are removed and one row is added back. A null or empty list
                // changes nothing and still reports success.
                await _userRoleToAbstractRepository.DeleteAsync(x => x.UserRoleID == model[0].UserRoleID && (x.AbstractRefType == 7 || x.AbstractRefType == 8), cancellationToken);

                // As in the contract variant, entries flagged IsDeleted are not re-inserted.
                await _userRoleToAbstractRepository.AddRangeAsync(model.Where(x => !x.IsDeleted).ToList().ToUserRoleToAbstract(), cancellationToken);
            }

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }

        public async Task<JsonResponse> SetAbstractRightsToContractByRoleIdAsync(List<UserRoleToAbstractIOModel> model,
            CancellationToken cancellationToken)
        {
            if (model != null && model?.Count > 0)
            {
                // This works like the user-defined-field setter, but it clears AbstractRefType 1
                // and 2 rows for the role of the first entry.
                await _userRoleToAbstractRepository.DeleteAsync(x => x.UserRoleID == model[0].UserRoleID && (x.AbstractRefType == 2 || x.AbstractRefType == 1), cancellationToken);

                List<UserRoleToAbstract> _userRoleToAbstractList = new List<UserRoleToAbstract>();

                foreach (var item in model)
                {
                    if (!item.IsDeleted)
                    {
                        _userRoleToAbstractList.Add(item.ToUserRoleToAbstract());

                    }
               }

               // When every entry is flagged IsDeleted, the add step is skipped, so the call only
               // clears the role's contract rights.
               if (_userRoleToAbstractList?.Count > 0)
               {
                await _userRoleToAbstractRepository.AddRangeAsync(_userRoleToAbstractList, cancellationToken);
               }
            }
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }


        public async Task<JsonResponse> GetAbstrRightToUserRoleAsync(TypeOfUserRoleToAbstract abstractRefType, int abstractRefID,
            CancellationToken cancellationToken)
        {
            List<SqlParameter> paramlist = new List<SqlParameter>() { new SqlParameter("@AbstractRefType", (int)abstractRefType) };
            // A negative abstractRefID, such as -1, leaves the @AbstractRefID parameter out, and
            // only @AbstractRefType is sent.
            if (abstractRefID >= 0)
            {
                paramlist.Add(new SqlParameter("@AbstractRefID", abstractRefID));
            }

            List<AbstractRightToUserRoleModel> _result = (ListConverter.ToList<AbstractRightToUserRoleModel>(await _userRoleToAbstractRepository.ExecuteFromStoredProcedure("ADW_Organisation_UserManagement_AbstrRightToUserRole", paramlist.ToArray()))).ToList();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = _result
            };
        }

        public async Task<JsonResponse> SetAbstrRightToUserRoleAsync(UserRoleToAbstractTransferModel
            userroleToAbstractInfo, CancellationToken cancellationToken)
        {
            if (userroleToAbstractInfo != null && userroleToAbstractInfo?.LstUserRoleToAbstractInfo?.Count > 0)
            {
                // The distinct types and roles bound the delete below. For example, entries of
                // types 2, 2 and 4 give the list {2, 4}, so rows of other types stay untouched.
                List<int> lstAbstractRefType
                    = userroleToAbstractInfo.LstUserRoleToAbstractInfo.Select(x => x.AbstractRefType).Distinct().ToList();

                List<int> lstUserRoleID
                    = userroleToAbstractInfo.LstUserRoleToAbstractInfo.Select(x => x.UserRoleID).Distinct().ToList();

                // Replaces the rows of the AbstractRefTypes in the incoming list: with
                // AbstractRefIDToOverwrite set, those of that one object for every role (the rights
                // of one object); without it, every object's rows of the roles in the list (the
                // rights of one role).
                await _userRoleToAbstractRepository.DeleteAsync(x =>
                lstAbstractRefType.Contains(x.AbstractRefType) &&
                (userroleToAbstractInfo.AbstractRefIDToOverwrite == null ? lstUserRoleID.Contains(x.UserRoleID) : x.AbstractRefID == (long?)userroleToAbstractInfo.AbstractRefIDToOverwrite), cancellationToken);

                List<UserRoleToAbstract> _userRoleToAbstractList = new List<UserRoleToAbstract>();

                foreach (var item in userroleToAbstractInfo.LstUserRoleToAbstractInfo)
                {
                    // An entry is written back only if it is not null and either has an
                    // AbstractRight above 0 or has an AbstractRefType of 2, 4, 5, 7 or 8. For
                    // example, a type 1 entry with AbstractRight 0 is removed by the delete and
                    // not re-added, while a type 4 entry with AbstractRight 0 is re-added.
                    if (item != null && (item.AbstractRight > 0 || item.AbstractRefType == 2 || item.AbstractRefType == 4 || item.AbstractRefType == 5 || item.AbstractRefType == 7 || item.AbstractRefType == 8))
                    {
                        if (!item.IsDeleted)
                        {
                            _userRoleToAbstractList.Add(item.ToUserRoleToAbstract());

                        }
                   }
                }

                // When no entry qualifies, the add step is skipped, and the call acts as a pure
                // delete of the matched rows.
                if (_userRoleToAbstractList.Count > 0)
                {
                   await _userRoleToAbstractRepository.AddRangeAsync(_userRoleToAbstractList, cancellationToken);
                }
            }
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }

    }
}
