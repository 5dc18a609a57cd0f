/*
 * Serves the links between user roles and device groups as JsonResponse objects through one
 * injected IRepository of UserRoleToDeviceGroup entities. Reads query the repository and convert
 * the entities to IO models. Writes convert IO models to entities and pass them to UpdateAsync or
 * DeleteAsync. The service offers paging, lookup by id or by role, a batch store and delete by id.
 * Only lookup by id catches exceptions, turning them into a ServerError response.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class UserRoleToDeviceGroupService : IUserRoleToDeviceGroupService, IScopedDependency
    {
        #region Private Members
        private readonly IRepository<UserRoleToDeviceGroup> _userRoleToDeviceGroupRepository;
        #endregion

        #region Constructors

        public UserRoleToDeviceGroupService(IRepository<UserRoleToDeviceGroup> userRoleToDeviceGroupRepository)
        {
            _userRoleToDeviceGroupRepository = userRoleToDeviceGroupRepository;
        }

        #endregion


        /// <summary>
        /// When pageSize is -1, every row is returned with PageSize set to the row count. Otherwise
        /// rows are ordered by UserRoleToDeviceGroupID and page pageIndex of size pageSize is
        /// returned. TotalCount is always the unpaged count, taken synchronously before either
        /// branch.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var data = _userRoleToDeviceGroupRepository.GetAsync(x => true, cancellationToken); var count = data.Count();
            if (pageSize == -1)
            {
                var response = new JsonResponse<object>()
                {
                    IsSuccess = true,
                    Data = (await data.ToListAsync()).ToUserRoleToDeviceGroupIOModel(),
                    PageIndex = 0,
                    PageSize = count,
                    TotalCount = count,
                };
                return response;
            }
            else
            {
                // Skip uses pageSize times pageIndex: pageIndex 0 with pageSize 25 skips nothing
                // and returns the first 25 rows by id, while pageIndex 3 skips 75.
                var response = new JsonResponse<object>()
                {
                    IsSuccess = true,
                    Data = (await data.OrderBy(x => x.UserRoleToDeviceGroupID).Skip(pageSize * pageIndex)
                        .Take(pageSize).ToListAsync())
                        .ToUserRoleToDeviceGroupIOModel(),
                    PageIndex = pageIndex,
                    PageSize = pageSize,
                    TotalCount = count,
                };

                return response;
            }
        }

        public async Task<JsonResponse> GetByIdAsync(Int64 id, CancellationToken cancellationToken)
        {
            try
            {
                // When no row matches, Data is null and IsSuccess is still true.
                var userroletodevicegroup = (await _userRoleToDeviceGroupRepository.GetAsync(x => x.UserRoleToDeviceGroupID == id, cancellationToken)
                     .FirstOrDefaultAsync())?.ToUserRoleToDeviceGroupIOModel();

                var response = new JsonResponse<object>()
                {
                    IsSuccess = true,
                    Data = userroletodevicegroup
                };
                return response;
            }
            catch (Exception ex)
            {
                var response = new JsonResponse<object>()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ServerError,
                    Message = ex.Message,
                };
                return response;
            }
        }

        /// <summary>
        /// The whole list is converted at once, and each resulting entity is passed to UpdateAsync
        /// in turn. A null or empty list writes nothing, and the response carries no ids in either
        /// case.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(List<UserRoleToDeviceGroupIOModel> model, CancellationToken cancellationToken)
        {
            var data = model?.ToUserRoleToDeviceGroup();
            if (data is not null && data.Count > 0)
            {
                foreach (var item in data)
                {
                    // Each await finishes before the next item starts. If one call throws, earlier
                    // items have already been passed to the repository and later ones are not.
                    await _userRoleToDeviceGroupRepository.UpdateAsync(item, cancellationToken);
                }
            }
            var response = new JsonResponse<object>()
            {
                IsSuccess = true
            };
            return response;
        }

        public async Task<JsonResponse> DeleteAsync(Int64 id, CancellationToken cancellationToken)
        {
            // Reports success whether or not any row matched the id.
            await _userRoleToDeviceGroupRepository.DeleteAsync(x => (x.UserRoleToDeviceGroupID == id), cancellationToken);
            var response = new JsonResponse<object>()
            {
                IsSuccess = true
            };
            return response;
        }

        public async Task<JsonResponse> GetByRoleIdAsync(Int64 roleId, CancellationToken cancellationToken)
        {
            // Returns every link for the role, unpaged. A role with no links still gets a success
            // response.
            var userRoleToDeviceGroups = (await _userRoleToDeviceGroupRepository.GetAsync(x => x.UserRoleID == roleId, cancellationToken)
                 .ToListAsync())?.ToUserRoleToDeviceGroupIOModel();

            var response = new JsonResponse<object>()
            {
                IsSuccess = true,
                Data = userRoleToDeviceGroups
            };
            return response;
        }
    }
}
