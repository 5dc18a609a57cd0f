/*
 * Exposes user roles through JsonResponse results: paged listing, one role with the users linked
 * to it, saving a role together with its user links, a list produced by a stored procedure, and
 * deletion through a stored procedure. Three repositories work together: roles, users, and the
 * link rows between them, which the save path rebuilds. Outcomes are reported through IsSuccess
 * and ErrorCode in the response rather than by throwing, except where noted.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.Resources;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Azure;
using System.Data.Common;
using DRARIRA.AssetDesk.API.Core.Models;
using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Http;
using Microsoft.Data.SqlClient;
using System.Dynamic;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class UserRoleService : IUserRoleService, IScopedDependency
    {
        /// <summary>
        /// The link repository is read when joining users to a role, and rewritten by StoreAsync.
        /// </summary>
        private readonly IRepository<UserRole> _userRoleRepository;
        private readonly IRepository<UserAdminToUserRole> _userAdminToUserRoleRepository;
        private readonly IRepository<UserAdmin> _userAdminRepository;

        public UserRoleService(IRepository<UserRole> userRoleRepository,
            IRepository<UserAdminToUserRole> userAdminToUserRoleRepository,
            IRepository<UserAdmin> userAdminRepository)
        {
            _userRoleRepository = userRoleRepository;
            _userAdminToUserRoleRepository = userAdminToUserRoleRepository;
            _userAdminRepository = userAdminRepository;
        }

        /// <summary>
        /// A pageSize of -1 returns every role, unordered, with PageSize set to the total.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 10)
        {
            var query = _userRoleRepository.GetAsync(x => true, cancellationToken);
            // The total is counted over the whole unfiltered query before paging, so TotalCount is
            // the number of roles, not the size of the page.
            var total = query.Count();

            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToUserRoleIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }

            // Paging is zero-based and ordered by UserRoleID, so pageIndex 2 with pageSize 10
            // skips 20 roles and returns the 21st to the 30th.
            var result = await query.OrderBy(x => x.UserRoleID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse { IsSuccess = true, Data = result.ToUserRoleIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var model = (await _userRoleRepository.GetAsync(x => x.UserRoleID == id, cancellationToken).FirstOrDefaultAsync())?.ToUserRoleIOModel();
                // Inner joins keep only links whose role and user both exist; each result row is
                // one link, carrying its own UserAdminToUserRoleID.
                var query = from userRole in _userRoleRepository.GetQuery().Where(x => x.UserRoleID == id)
                            join userAdminToUserRole in _userAdminToUserRoleRepository.GetQuery() on userRole.UserRoleID equals userAdminToUserRole.UserRoleID
                            join userAdmin in _userAdminRepository.GetQuery() on userAdminToUserRole.UserAdminID equals userAdmin.UserAdminID
                            select new AllocatedUser
                            {
                                UserAdminToUserRoleID = userAdminToUserRole.UserAdminToUserRoleID,
                                UserAdminID = userAdmin.UserAdminID,
                                UserName = userAdmin.UserName,
                                CompleteName = userAdmin.UserFullName,
                                Description = userAdmin.Description,
                                IsActive = !userAdmin.InActive,
                            };

                // When the id matches no role, the link query is never run and the result is a
                // success with null Data.
                if(model != null)
                {
                    model.AllocatedUsers = await query.ToListAsync(cancellationToken);
                }

                return new JsonResponse { IsSuccess = true, Data = model };
            }
            catch (Exception ex)
            {
                // Any exception becomes a failed response that carries its message.
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.KomunikatFYI_ERR, Message = ex.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(UserRoleIOModel model, CancellationToken cancellationToken)
        {
            // Name uniqueness check: a new role (UserRoleID 0) may not reuse any existing name,
            // while an existing role may keep its own name but not take another role's.
            if (!await _userRoleRepository.GetAsync(x => x.UserRoleName == model.UserRoleName
                && (model.UserRoleID == 0 || (x.UserRoleID != model.UserRoleID)), cancellationToken).AnyAsync(cancellationToken))
            {
                var userrole = model?.ToUserRole();
                if (userrole != null)
                {
                    // LastUpdate is stamped with local server time.
                    userrole.LastUpdate = DateTime.Now;

                    await _userRoleRepository.UpdateAsync(userrole, cancellationToken, saveNow: true);

                    var allocatedUsers = model?.AllocatedUsers;
                    // A null AllocatedUsers leaves the role's current links untouched, whereas an
                    // empty list removes them all.
                    if (allocatedUsers != null)
                    {
                        var userAdminToUserRoles = new List<UserAdminToUserRole>();

                        // Every link of the role is deleted and saved before the new set is added,
                        // so the stored links afterwards match exactly the submitted list.
                        await _userAdminToUserRoleRepository.DeleteAsync(x => userrole != null && x.UserRoleID == userrole.UserRoleID, cancellationToken, saveNow: true);

                        // Each entry becomes its own link row; repeated UserAdminIDs are not
                        // merged.
                        foreach (AllocatedUser allocatedUser in allocatedUsers)
                        {
                            userAdminToUserRoles.Add(new UserAdminToUserRole()
                            {
                                UserAdminID = allocatedUser.UserAdminID,
                                UserRoleID = userrole.UserRoleID
                            });
                        }
                        await _userAdminToUserRoleRepository.AddRangeAsync(userAdminToUserRoles, cancellationToken, saveNow: true);
                    }
                }
                // Data is null when the model could not be mapped to a role.
                return new JsonResponse { IsSuccess = true, Data = userrole?.UserRoleID };
            }

            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.USERROLE_NAME_DUPLICITY };
        }

        public async Task<JsonResponse> GetFullInfoListAsync(CancellationToken cancellationToken)
        {
            // The procedure result is turned into a list of row dictionaries plus a column type
            // map; that cast runs outside the try below, so a failure there propagates to the
            // caller.
            var dt = await _userRoleRepository.ExecuteFromStoredProcedure("ADW_Organisation_UserManagement_UserRole");
            var response = new RtReportExpandoDataResponseModel { Data = (List<Dictionary<string, object>>)dt.ToListDynamic(), DicColumnTypeCode = dt.ToDicTypeCode() };

            try
            {
                foreach (var item in response.Data)
                {
                    // Only rows that contain both columns are rewritten; other rows pass through
                    // unchanged.
                    if (item.ContainsKey("SPECIALCompanyCodeWithout") && item.ContainsKey("AvailableCompanyCodeCodes"))
                    {
                        // A null flag counts as 0, so no localized Without entry is added.
                        var isWithoutData = Convert.ToInt32(item["SPECIALCompanyCodeWithout"] ?? 0);
                        var allAsCompanyCodeCodes = item["AvailableCompanyCodeCodes"]?.ToString();
                        // A flag of 1 puts the quoted localized Without text first, with the
                        // separator only when other codes follow.
                        if (isWithoutData == 1)
                        {
                            if (allAsCompanyCodeCodes != null && allAsCompanyCodeCodes.Length > 0)
                            {
                                allAsCompanyCodeCodes = $"\"{LocalizationRESX.Without}\", " + allAsCompanyCodeCodes;
                            }
                            else
                            {
                                allAsCompanyCodeCodes = $"\"{LocalizationRESX.Without}\"";
                            }
                        }
                        // When the helper reports nine or more commas, which is ten or more codes
                        // after any Without entry, ", ..." is appended.
                        if(STRFunctCommonFunct.GetCountOfString(allAsCompanyCodeCodes, ",") >= 9)
                        {
                            allAsCompanyCodeCodes += ", ...";
                        }
                        item["AvailableCompanyCodeCodes"] = allAsCompanyCodeCodes;
                    }
                }
            }
            catch { }

            return new JsonResponse { IsSuccess = true, Data = response };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
			try
			{
                var parameters = new List<SqlParameter> { new SqlParameter("@UserRoleID", id) };

                // The role is removed by the procedure, which receives only the id.
                await _userRoleRepository.ExecuteFromStoredProcedure("PA_DELETE_USERROLE_EXEC", parameters.ToArray());

                return new JsonResponse { IsSuccess = true };
			}
			catch (Exception ex)
			{
                // On failure the role's name is looked up so the error response can show it,
                // falling back to an empty string; an exception in this lookup is not caught.
                var name = await _userRoleRepository.GetAsync(x => x.UserRoleID == id, cancellationToken).Select(x => x.UserRoleName).FirstOrDefaultAsync(cancellationToken);

                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.USERROLE_DELETE_ERROR, Data = name ?? "", Message = ex.Message };
			}
        }
    }
}
