/*
 * Gives paged, single-item, store and delete access to user-admin-to-role link records, plus a
 * lookup of the users allocated to one role, and wraps every result in a JsonResponse. Each method
 * is independent and reads or writes through the two injected repositories, which are the only
 * state the service keeps, so no call order is required. Reads build a query from the repository
 * and load it with EF Core's async operators. The role lookup joins link rows to user-admin rows
 * to produce AllocatedUser entries.
 */
using System;
using System.Linq;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.Services;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class UserAdminToUserRoleService : IUserAdminToUserRoleService, IScopedDependency
    {
		private readonly IRepository<UserAdminToUserRole> _userAdminToUserRoleRepository;
		private readonly IRepository<UserAdmin> _userAdminRepository;

        public UserAdminToUserRoleService(IRepository<UserAdminToUserRole> userAdminToUserRoleRepository, IRepository<UserAdmin> userAdminRepository)
        {
            _userAdminToUserRoleRepository = userAdminToUserRoleRepository;
            _userAdminRepository = userAdminRepository;
        }

        /// <summary>
        /// Returns one page of link rows, or all of them when pageSize is -1, with the overall row
        /// count in TotalCount. The caller's token reaches only the repository call, and the list
        /// loads use CancellationToken.None.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex,
            int pageSize)
        {
            var query = _userAdminToUserRoleRepository.GetAsync(x => true, cancellationToken);
            
            // Count runs as its own query over every row, because the predicate is always true,
            // before any page is read, so TotalCount does not depend on the page requested.
            var total = query.Count();
            // A pageSize of -1 means no paging: every row is returned unordered, PageIndex is
            // reported as 0 and PageSize as the total.
            if (pageSize == -1) 
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync(CancellationToken.None)).ToUserAdminToUserRoleIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Ordering by ID keeps pages stable between calls; for example, pageIndex 2 with
            // pageSize 10 skips 20 rows and takes rows 21 to 30.
            var lists = await query.OrderBy(x => x.UserAdminToUserRoleID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(CancellationToken.None);

            return new JsonResponse
            {
                IsSuccess = true,
                Data = lists.ToUserAdminToUserRoleIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// A missing ID still counts as success with Data null, while any exception from the query
        /// becomes a failed response with the DataAccess error code and the exception message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                
                var item = (await _userAdminToUserRoleRepository.GetAsync(x => x.UserAdminToUserRoleID == id, cancellationToken)
                    .FirstOrDefaultAsync(CancellationToken.None))?.ToUserAdminToUserRoleIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item
                };
            }
            catch (Exception exception)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.DataAccess,
                    Message = exception.Message
                };
            }
        }

        /// <summary>
        /// A null model skips the write and still reports success, with Data null. Otherwise Data
        /// carries the entity's ID as it stands after UpdateAsync returns.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(UserAdminToUserRoleIOModel model, CancellationToken cancellationToken)
        {
            var useradmintouserrole = model?.ToUserAdminToUserRole();
            if (useradmintouserrole != null)
            {
                await _userAdminToUserRoleRepository.UpdateAsync(useradmintouserrole, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = useradmintouserrole?.UserAdminToUserRoleID
            };
        }

        /// <summary>
        /// Success is reported whether or not any row matched the ID. Exceptions from the
        /// repository are not caught here, unlike in GetByIdAsync.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _userAdminToUserRoleRepository.DeleteAsync(x => x.UserAdminToUserRoleID == id, cancellationToken, true);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        public async Task<JsonResponse> GetByUserRoleIdAsync(long roleId, CancellationToken cancellationToken)
        {
            // The inner join drops any link row whose UserAdminID has no matching user-admin row.
            // A role with no links yields an empty list, not null. IsActive is the negation of the
            // stored InActive flag.
            var items = await _userAdminToUserRoleRepository.GetQuery().Where(x => x.UserRoleID == roleId).Join(_userAdminRepository.GetQuery(),
                    userAdminToUserRole => userAdminToUserRole.UserAdminID,
                    userAdmin => userAdmin.UserAdminID,
                    (userAdminToUserRole, userAdmin) => new AllocatedUser
                    {
                        UserAdminToUserRoleID = userAdminToUserRole.UserAdminToUserRoleID,
                        UserAdminID = userAdmin.UserAdminID,
                        UserName = userAdmin.UserName,
                        CompleteName = userAdmin.UserFullName,
                        Description = userAdmin.Description,
                        IsActive = !userAdmin.InActive
                    }).ToListAsync(CancellationToken.None);

            return new JsonResponse
            {
                IsSuccess = true,
                Data = items
            };
        }
    }
}
