/*
 * Manages the mappings between user roles and log groups and returns each result as a
 * JsonResponse. Paged, single-ID and multi-role reads run through the repository's GetAsync query
 * and extension-method conversions to IO models. Single-row store and delete commit immediately
 * through saveNow: true. The rights for a role's tree nodes are replaced in bulk by a stored
 * procedure, which receives the role ID and two ID lists flattened into filter strings. That
 * procedure call bypasses the entity conversions entirely.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Data;
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.Data.SqlClient;
using DRARIRA.AssetDesk.API.BLL.Public;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
        public class UserRoleToLogGroupService : IUserRoleToLogGroupService, IScopedDependency
        {
            private readonly IRepository<UserRoleToLogGroup> _userRoleToLogGroupRepository;
        public UserRoleToLogGroupService(IRepository<UserRoleToLogGroup> userRoleToLogGroupRepository)
            {
                _userRoleToLogGroupRepository = userRoleToLogGroupRepository;
            }

            public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken,
             int pageIndex, int pageSize)
            {
                // The query is counted before paging, so TotalCount reflects all rows while Data
                // holds only the requested page.
                var repoList = _userRoleToLogGroupRepository.GetAsync(x => true, cancellationToken);
                int total = repoList.Count();
                // pageSize -1 returns all rows, with PageSize equal to the row count.
                if (pageSize == -1)
                {
                    return new JsonResponse()
                    {
                        IsSuccess = true,
                        Data = (await repoList.ToListAsync()).ToUserRoleToLogGroupIOModel(),
                        PageIndex = 0,
                        PageSize = total,
                        TotalCount = total
                    };
                }

                // pageIndex is zero-based. For example, pageIndex 1 with pageSize 25 skips 25 rows
                // and returns rows 26 to 50 in UserRoleToLogGroupID order.
                var lst = await repoList.OrderBy(x => x.UserRoleToLogGroupID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = lst.ToUserRoleToLogGroupIOModel(),
                    PageIndex = pageIndex,
                    PageSize = pageSize,
                    TotalCount = total
                };
            }

            public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
            {
                try
                {
                    // A missing ID gives success with null Data. Exceptions become a failed
                    // response with ErrorCodes.Other and the exception message.
                    var userroletologgroup = await _userRoleToLogGroupRepository.GetAsync(x => x.UserRoleToLogGroupID == id, cancellationToken).FirstOrDefaultAsync();
                    var result = userroletologgroup?.ToUserRoleToLogGroupIOModel();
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
                        ErrorCode = Core.Enums.ErrorCodes.Other,
                        Message = ex.Message
                    };
                }
            }

            public async Task<JsonResponse> StoreAsync(UserRoleToLogGroupIOModel? model, CancellationToken cancellationToken)
            {
                var userroletologgroup = model?.ToUserRoleToLogGroup();
                if (userroletologgroup != null)
                {
                    // The single converted entity is updated and committed at once.
                    await _userRoleToLogGroupRepository.UpdateAsync(userroletologgroup, cancellationToken, saveNow: true);
                }
                // Data carries the entity's UserRoleToLogGroupID after the update, or null when
                // the model was null.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = userroletologgroup?.UserRoleToLogGroupID
                };
            }

            public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
            {
                // Reports success whether or not any row matched the ID.
                await _userRoleToLogGroupRepository.DeleteAsync(x => x.UserRoleToLogGroupID == id, cancellationToken, saveNow: true);

                return new JsonResponse
                {
                    IsSuccess = true
                };
            }

            public async Task<JsonResponse> GetByRoleIdsAsync(List<int> lstUserRoleID, CancellationToken cancellationToken)
            {
                // Contains on the ID list filters to mappings whose UserRoleID is in the list, so
                // an empty list matches nothing. Distinct then drops rows that are equal as a
                // whole.
                var repoList = _userRoleToLogGroupRepository.GetAsync(x => lstUserRoleID.Contains(x.UserRoleID), cancellationToken).Distinct();

                // Unlike the single-row lookup, this read has no try/catch, so query failures
                // reach the caller.
                var result = (await repoList.ToListAsync(cancellationToken)).ToUserRoleToLogGroupIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = result
                };
            }

        public async Task<JsonResponse> UpdateUserRoleToLogGroupByRoleIDAsync(UserRoleToLogGroupUpdateModel model, CancellationToken cancellationToken)
        {
            // A null model skips the procedure call but still reports success.
            if (model != null)
            {
                // Parameter names must match those declared by PA_TREE_SETRIGHT. The two tree-node
                // ID lists become strings through FilterIDListHelper: one for direct rights and
                // one for rights that include child nodes.
                var parameters = new List<SqlParameter>
                {
                new SqlParameter("@UserRoleID", model.UserRoleID),
                new SqlParameter("@LogGroupIDsDirectRight", FilterIDListHelper.GetFilterStringByList(model.LstTreeNodeIDDirectRight)),
                new SqlParameter("@LogGroupIDsWithChildRight", FilterIDListHelper.GetFilterStringByList(model.LstTreeNodeIDWithChildRight))
                };
                // The rights change runs only inside the stored procedure. This service does no
                // row conversion or per-row save here and no cancellation token is passed.
                await _userRoleToLogGroupRepository.ExecuteFromStoredProcedure("PA_TREE_SETRIGHT", parameters.ToArray());
            }
            return new JsonResponse
            {
                IsSuccess = true,
            };
        }
    }
}
