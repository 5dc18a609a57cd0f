/*
 * Serves paged listing, lookup by ID, store and delete for user-admin tree-setting records through
 * a single injected repository, and returns each outcome as a JsonResponse. Reads shape a
 * repository query and load it with EF Core async calls. Store stamps the record's LastUpdate
 * before handing it to the repository. The methods share only the read-only repository and can be
 * called in any order.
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
    public class UserAdminTreeSettingService : IUserAdminTreeSettingService, IScopedDependency
    {
		private readonly IRepository<UserAdminTreeSetting> _userAdminTreeSettingRepository;

        public UserAdminTreeSettingService(IRepository<UserAdminTreeSetting> userAdminTreeSettingRepository)
        {
            _userAdminTreeSettingRepository = userAdminTreeSettingRepository;
        }

        /// <summary>
        /// Returns one page, or every row when pageSize is -1, together with the total row count.
        /// Only the repository call receives the caller's cancellation token.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex,
            int pageSize)
        {
            var query = _userAdminTreeSettingRepository.GetAsync(x => true, cancellationToken);
            
            // The total comes from a separate synchronous count over all rows, taken before the
            // page query runs.
            var total = query.Count();
            // With -1 the rows come back unordered, and PageSize echoes the total so the response
            // describes a single page holding everything.
            if (pageSize == -1) 
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync(CancellationToken.None)).ToUserAdminTreeSettingIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Rows are ordered by ID before Skip and Take; pageIndex 0 with pageSize 25 returns
            // the first 25 IDs, and pageIndex 1 returns the next 25.
            var lists = await query.OrderBy(x => x.UserAdminTreeSettingID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(CancellationToken.None);

            return new JsonResponse
            {
                IsSuccess = true,
                Data = lists.ToUserAdminTreeSettingIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                
                // The entity is converted only when found, so an unknown ID gives a successful
                // response with Data null. Exceptions are turned into a DataAccess failure.
                var item = (await _userAdminTreeSettingRepository.GetAsync(x => x.UserAdminTreeSettingID == id, cancellationToken)
                    .FirstOrDefaultAsync(CancellationToken.None));

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item != null ? item.ToUserAdminTreeSettingIOModel() : null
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

        public async Task<JsonResponse> StoreAsync(UserAdminTreeSettingIOModel model, CancellationToken cancellationToken)
        {
            var useradmintreesetting = model?.ToUserAdminTreeSetting();
            if (useradmintreesetting != null)
            {
                // LastUpdate is overwritten with local server time on every store, replacing
                // whatever value the model supplied.
                useradmintreesetting.LastUpdate = DateTime.Now;
                await _userAdminTreeSettingRepository.UpdateAsync(useradmintreesetting, cancellationToken, true);
            }

            // A null model skips the write and still returns success, with a null ID.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = useradmintreesetting?.UserAdminTreeSettingID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // No check is made that a row matched the ID, and repository exceptions propagate to
            // the caller.
            await _userAdminTreeSettingRepository.DeleteAsync(x => x.UserAdminTreeSettingID == id, cancellationToken, true);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
