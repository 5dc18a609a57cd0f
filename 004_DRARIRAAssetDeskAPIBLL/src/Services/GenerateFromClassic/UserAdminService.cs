/*
 * Manages admin user accounts: paged and single reads, saves with role syncing, deletes, searches,
 * a report and per-user tree-view state. Account rows, role links and tree settings each go
 * through their own injected repository. Directory lookups through ModActiveDirectory turn each
 * stored ADguid into an account name. Tree-state methods act only on the user that
 * ICurrentContextService reports. Most failures become a JsonResponse with IsSuccess false instead
 * of an exception.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.ActiveDirectory;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using System.Collections.Generic;
using System.Data;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class UserAdminService : IUserAdminService, IScopedDependency
    {
        private readonly IRepository<UserAdmin> _userAdminRepository;
        private readonly IRepository<UserAdminToUserRole> _userAdminToUserRoleRepository;
        private readonly IRepository<UserAdminTreeSetting> _userAdminToTreeSettingRepository;
        /// <summary>
        /// Used only by GetFullInfoListAsync, to set up directory access before it resolves account
        /// names.
        /// </summary>
        private IADTrackerSetService _adTrackerSetService;
        /// <summary>
        /// Supplies the current user's ID, which scopes every tree-state read and write to the
        /// caller.
        /// </summary>
        private ICurrentContextService _currentContextService;

        public UserAdminService(IRepository<UserAdmin> userAdminRepository, IRepository<UserAdminToUserRole> userAdminToUserRoleRepository, IRepository<UserAdminTreeSetting> userAdminToTreeSettingRepository, IADTrackerSetService adTrackerSetService, ICurrentContextService currentContextService)
        {
            _userAdminRepository = userAdminRepository;
            _userAdminToUserRoleRepository = userAdminToUserRoleRepository;
            _userAdminToTreeSettingRepository = userAdminToTreeSettingRepository;
            _adTrackerSetService = adTrackerSetService;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// pageIndex is zero-based, and rows are ordered by UserAdminID before skipping. For
        /// example, pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
        /// TotalCount always counts every account, not just the page.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _userAdminRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();
            // A pageSize of -1 returns every row without ordering or paging, and reports the total
            // count as the page size.
            if (pageSize == -1)
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToUserAdminIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            var rows = await query
                .OrderBy(x => x.UserAdminID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = rows.ToUserAdminIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// A missing ID still succeeds, with Data null. Any exception, including one from the
        /// directory lookup, is returned as UnknownError with the exception's message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {

                var rows = await _userAdminRepository.GetAsync(x=>x.UserAdminID==id, cancellationToken).FirstOrDefaultAsync();
                var userAdmin = rows?.ToUserAdminIOModel();
                if (userAdmin != null)
                {
                    userAdmin.UserRoles=new List<UserRoleIOModel>();
                    // Loads the link rows together with their UserRole so each role can be mapped
                    // without another query.
                    var lstUserAdminUserRole = await _userAdminToUserRoleRepository.GetAsync(x => x.UserAdminID == id, cancellationToken).Include(x => x.UserRole).ToListAsync();
                    var listuserRoles = userAdmin.UserRoles as List<UserRoleIOModel>;
                    if (listuserRoles != null)
                    {
                        foreach (var in_userAdminUserRole in lstUserAdminUserRole)
                        {
                            // Link rows whose UserRole is null are skipped, so the result lists
                            // only roles that still resolve.
                            if (in_userAdminUserRole.UserRole != null) listuserRoles.Add(in_userAdminUserRole.UserRole.ToUserRoleIOModel());
                        }
                        // Roles are returned sorted by name. This replaces the list with an
                        // ordered sequence.
                        userAdmin.UserRoles = listuserRoles.OrderBy(x => x.UserRoleName);
                    }

                    // Resolves the stored directory GUID to its account name. This is the only
                    // place this method talks to the directory.
                    userAdmin.ADUsername = ModActiveDirectory.GetSAMAccountname(userAdmin?.ADguid);
                }
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = userAdmin
                };
            }
            catch (System.Exception ex)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UnknownError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(UserAdminIOModel model, CancellationToken cancellationToken)
        {
            // A name clash with any other account fails the save; for a new account (ID 0) any
            // existing account with that name counts. The clash returns ErrorCodes.UserNameExist,
            // and nothing is written.
            if (!await _userAdminRepository.GetAsync(x => x.UserName == model.UserName && (model.UserAdminID == 0 || x.UserAdminID != model.UserAdminID), cancellationToken).AnyAsync(cancellationToken))
            {
                var useradmin = model?.ToUserAdmin();
                if (useradmin != null)
                {
                    // LastUpdate uses local server time.
                    useradmin.LastUpdate = System.DateTime.Now;
                    // The account is written before the roles are touched. Its UserAdminID is then
                    // used both to load the existing links and to build new ones.
                    await _userAdminRepository.UpdateAsync(useradmin, cancellationToken, true);
                    // User Role
                    var lstUserAdminUserRole = await _userAdminToUserRoleRepository.GetAsync(x => x.UserAdminID == useradmin.UserAdminID, cancellationToken).ToListAsync();
                    // If UserRoles is null or not a List, the existing role links are left as they
                    // are. SaveAll still runs afterwards.
                    if (model?.UserRoles != null)
                    {
                        var listModelUserRoles = model.UserRoles as List<UserRoleIOModel>;
                        if (listModelUserRoles != null)
                        {
                            // Delete User Roles that are no longer assigned
                            foreach (var row in lstUserAdminUserRole)
                            {
                                // Role links are diffed by UserRoleID. With stored roles {1,2} and
                                // requested roles {2,3}, role 1 is deleted, role 3 is added and
                                // role 2 is kept.
                                if (!listModelUserRoles.Where(x => x.UserRoleID == row.UserRoleID).Any())
                                {
                                    // Passing false defers the write, so deletes and adds are all
                                    // committed together by SaveAll below.
                                    _userAdminToUserRoleRepository.Delete(row, false);
                                }
                            }
                            // Add all User Role exept that in Database
                            foreach (var newuserrole in listModelUserRoles.ToList())
                            {
                                if (!lstUserAdminUserRole.Where(x => x.UserRoleID == newuserrole.UserRoleID).Any())
                                {
                                    var uaurow = new UserAdminToUserRole()
                                    {
                                        UserRoleID = newuserrole.UserRoleID,
                                        UserAdminID = useradmin.UserAdminID
                                    };
                                    _userAdminToUserRoleRepository.Add(uaurow, false);
                                }
                            }
                        }
                    }
                    // Save all User Role
                    await _userAdminToUserRoleRepository.SaveAll();
                }
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = useradmin?.UserAdminID
                };
            }
            else
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UserNameExist
                };
        }

        /// <summary>
        /// Builds a report from a stored procedure. Each row becomes a dictionary, and a map of
        /// column type codes comes along with the rows.
        /// </summary>
        public async Task<JsonResponse> GetFullInfoListAsync(CancellationToken cancellationToken)
        {
            var rtmodel = new RtReportExpandoDataResponseModel();
            var rows = await _userAdminRepository.ExecuteFromStoredProcedure("ADW_Organisation_UserManagement_UserAdmin");
            rtmodel.Data = rows.ToListDynamic();
            rtmodel.DicColumnTypeCode = rows.ToDicTypeCode();

            // AD Read UserName
            try
            {
                // Any failure in the directory setup or in a lookup is swallowed by the empty
                // catch below. The report is still returned, and only rows handled before the
                // failure gain an ADUser entry.
                await _adTrackerSetService.SetActiveDirectoryUseSSL(cancellationToken);
                foreach (var row in rtmodel.Data)
                {
                    // Only rows with an ADguid column get an ADUser value. The cast assumes that
                    // column holds a string.
                    if (row.ContainsKey("ADguid"))
                        row.Add("ADUser", ModActiveDirectory.GetSAMAccountname((string)(row["ADguid"])));
                }
            }
            catch { }

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = rtmodel
            };
        }

        /// <summary>
        /// A null model writes nothing and still reports success. Otherwise the caller's single
        /// tree setting of type 0 is created or overwritten.
        /// </summary>
        public async Task<JsonResponse> SaveUserAdminTreeStateAsync(UserAdminTreeSettingIOModel model, CancellationToken cancellationToken)
        {
            var userAdminID = _currentContextService.GetCurrentUserId();

            if (model != null)
            {
                var entity = model.ToUserAdminTreeSetting();
                entity.TreeSettingTypeID = 0;
                // Ownership and type are always forced from the server side, whatever the client
                // sent.
                entity.UserAdminID = System.Convert.ToInt32(userAdminID);
                entity.LastUpdate = System.DateTime.Now;
                var requestedTreeSettingID = entity.UserAdminTreeSettingID;
                // A requested setting ID is kept only if it belongs to the current user. Otherwise
                // it is reset to 0 so it cannot overwrite another user's row.
                if (requestedTreeSettingID > 0 && !await _userAdminToTreeSettingRepository.GetAsync(x => x.UserAdminTreeSettingID == requestedTreeSettingID && x.UserAdminID == userAdminID, cancellationToken).AnyAsync(cancellationToken))
                    entity.UserAdminTreeSettingID = 0;
                if (entity.UserAdminTreeSettingID<=0)
                {
                    // Without a valid ID, the user's existing type-0 row is reused, so repeated
                    // saves update one row instead of adding more.
                    var row = await _userAdminToTreeSettingRepository.GetAsync(x => x.UserAdminID == userAdminID && x.TreeSettingTypeID == 0, cancellationToken).FirstOrDefaultAsync(cancellationToken);
                    if (row != null)
                    {
                        // The stored row replaces the mapped entity, so only the tree fields and
                        // the timestamp taken from the model change.
                        entity = row;
                        entity.TreeSettingData = model.TreeSettingData;
                        entity.TREEExpandedNodeWeb = model.TREEExpandedNodeWeb;
                        entity.TREEWidthWeb = model.TREEWidthWeb;
                        entity.TREESelectedNodeWeb = model.TREESelectedNodeWeb;
                        entity.LastUpdate = System.DateTime.Now;
                    }
                }
                string tMODULEExpandedNodeWeb_String = string.Empty;
                byte[] vbTMODULEExpandedNodeWeb = { };
                // A non-empty string list takes precedence over the raw TREEExpandedNodeWeb bytes.
                // For example, ["12","15"] is stored as the UTF-8 bytes of "12,15".
                if (model.TREEExpandedNodeWeb_StringList != null && model.TREEExpandedNodeWeb_StringList.Count > 0)
                {
                    tMODULEExpandedNodeWeb_String = string.Join(',', model.TREEExpandedNodeWeb_StringList);
                    entity.TREEExpandedNodeWeb = tMODULEExpandedNodeWeb_String.ConvertToUTF8ByteArray();
                }

                await _userAdminToTreeSettingRepository.UpdateAsync(entity, cancellationToken, true);
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = entity.ToUserAdminTreeSettingIOModel()
                };
            }
            else
            {
                return new JsonResponse()
                {
                    IsSuccess = true
                };
            }
        }
        /// <summary>
        /// With no stored row, an empty model is returned whose string list is null.
        /// </summary>
        public async Task<JsonResponse> GetUserAdminTreeStateAsync(CancellationToken cancellationToken)
        {
            var userAdminID = _currentContextService.GetCurrentUserId();
            var rows = await _userAdminToTreeSettingRepository.GetAsync(x => x.UserAdminID == userAdminID && x.TreeSettingTypeID == 0, cancellationToken).FirstOrDefaultAsync(cancellationToken);
            var data = rows?.ToUserAdminTreeSettingIOModel();
            
            if (data==null)
                data=new UserAdminTreeSettingIOModel();

            //Extract Node
            var tREEExpandedNodeWeb = (rows != null)?data?.TREEExpandedNodeWeb.ConvertUTF8ByteArrayToString():string.Empty;
            // This reverses the join done on save. Stored bytes decoding to "12,15" give
            // ["12","15"], while an empty decoded string gives null.
            if (data != null)data.TREEExpandedNodeWeb_StringList = (tREEExpandedNodeWeb!=string.Empty)? tREEExpandedNodeWeb.Split(',').ToList():null;
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data
            };
        }

        public async Task<JsonResponse> GetActiveDirectoryUser(string searchText)
        {
            var lstActiveDirectoryUserDataResponse = await SearchADUserAsync(searchText);
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = lstActiveDirectoryUserDataResponse
            };
        }

        /// <summary>
        /// Each item goes through StoreAsync one at a time. The per-item responses are not
        /// inspected, so this call reports success even when an item hits a name clash.
        /// </summary>
        public async Task<JsonResponse> StoreAsListAsync(List<UserAdminIOModel> lstUserInfo, CancellationToken cancellationToken)
        {
            foreach (var ser in lstUserInfo.ToList())
            {
                // Saves run one after another because each awaits before the next starts, and all
                // share the same repositories.
                await this.StoreAsync(ser, cancellationToken);
            }
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }

        /// <summary>
        /// Deletion is left entirely to the stored procedure, which receives only the account ID.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                List<SqlParameter> parameters = new List<SqlParameter>()
                {
                    new ("@UserAdminID",id)
                };

                await _userAdminRepository.ExecuteFromStoredProcedure("PA_DELETE_USER_EXEC", parameters.ToArray());
                
                return new JsonResponse()
                {
                    IsSuccess = true,
                };
            }
            catch (Exception ex)
            {
                // On failure, the account's user name is looked up so the response can say which
                // account could not be deleted. If the row is not found, an empty string is sent.
                var en = await _userAdminRepository.GetAsync(x => x.UserAdminID == id, cancellationToken)
                    .Select(x => x.UserName).FirstOrDefaultAsync(cancellationToken);
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.RelationShipDelete,
                    Data = (en ?? ""),
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// The directory query is synchronous, so it runs on a thread-pool thread via Task.Run. The
        /// closure overwrites the empty list with the mapped result.
        /// </summary>
        private async Task<List<ActiveDirectoryUserDataResponseModel>> SearchADUserAsync(string searchText)
        {
            List<ActiveDirectoryUserDataResponseModel> lstActiveDirectoryUserDataResponse = new List<ActiveDirectoryUserDataResponseModel>();
            await Task.Run(() =>
            {
                lstActiveDirectoryUserDataResponse = ModActiveDirectory.GetActiveDirectoryUserData(searchText).ToActiveDirectoryUserDataResponse();
            });
            return lstActiveDirectoryUserDataResponse;
        }

        /// <summary>
        /// A null or empty search text returns every account.
        /// </summary>
        public async Task<JsonResponse> SearchUserAdminAsync(string searchText, CancellationToken cancellationToken)
        {
            var rdata = new List<AllocatedUser>();
            var rows = new List<UserAdmin>();
            if (searchText == null || searchText == string.Empty)
            {
                rows = await _userAdminRepository.GetAsync(x => true, cancellationToken).ToListAsync(cancellationToken);
            }
            else
            {
                // Matches a substring in the user name, full name or description. A null field
                // counts as no match instead of being passed to Contains.
                rows = await _userAdminRepository.GetAsync(x =>
                            ((x.UserName==null)? false:x.UserName.Contains(searchText)) ||
                            ((x.UserFullName==null)?false:x.UserFullName.Contains(searchText)) ||
                            ((x.Description==null) ? false : x.Description.Contains(searchText)), cancellationToken).ToListAsync(cancellationToken);
            }
            // Results are mapped to AllocatedUser models rather than the full account model.
            rdata = rows.ToAllocatedUser();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = rdata
            };
        }
    }
}
