/*
 * Provides paged listing, lookup by ID, store and delete for user-app records on top of one
 * injected repository, returning JsonResponse objects throughout. Queries come from the repository
 * and are loaded with EF Core async operators. Stores set LastUpdate just before the update call.
 * The repository is the only state, and no call order is assumed between methods.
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
    public class UserAppsService : IUserAppsService, IScopedDependency
    {
		private readonly IRepository<UserApps> _userAppsRepository;

        public UserAppsService(IRepository<UserApps> userAppsRepository)
        {
            _userAppsRepository = userAppsRepository;
        }

        /// <summary>
        /// Pages through all rows ordered by ID, or returns them all unordered when pageSize is -1.
        /// TotalCount always reflects every row, not just the page.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex,
            int pageSize)
        {
            var query = _userAppsRepository.GetAsync(x => true, cancellationToken);
            
            var total = query.Count();
            if (pageSize == -1) 
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync(CancellationToken.None)).ToUserAppsIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Skip is pageSize times pageIndex; with pageSize 5 and pageIndex 3, rows 16 to 20 by
            // ID are returned.
            var lists = await query.OrderBy(x => x.UserAppsID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(CancellationToken.None);

            return new JsonResponse
            {
                IsSuccess = true,
                Data = lists.ToUserAppsIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                
                // An unmatched ID yields success with Data null, and any exception is reported as
                // a DataAccess failure carrying its message.
                var item = (await _userAppsRepository.GetAsync(x => x.UserAppsID == id, cancellationToken)
                    .FirstOrDefaultAsync(CancellationToken.None))?.ToUserAppsIOModel();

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

        public async Task<JsonResponse> StoreAsync(UserAppsIOModel model, CancellationToken cancellationToken)
        {
            var userapps = model?.ToUserApps();
            if (userapps != null)
            {
                // The timestamp is local server time and replaces any LastUpdate the caller sent.
                userapps.LastUpdate = DateTime.Now;
                await _userAppsRepository.UpdateAsync(userapps, cancellationToken, true);
            }

            // The returned ID is whatever the entity holds after the update. It is null when no
            // model was given.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = userapps?.UserAppsID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned even if no row had this ID. Errors are not caught here.
            await _userAppsRepository.DeleteAsync(x => x.UserAppsID == id, cancellationToken, true);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
