/*
 * Serves the mappings between user roles and device types as JsonResponse results, with
 * entity-to-IO-model conversion done by extension methods. Reads go through the injected
 * repository's GetAsync query, which each method narrows, counts, pages or materialises. Writes
 * and deletes pass saveNow: true, so every repository call commits on its own. Reads other than
 * GetByIdAsync, and all writes, let exceptions propagate.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
        public class UserRoleToDeviceTypeService : IUserRoleToDeviceTypeService, IScopedDependency
        {
            /// <summary>
            /// Sole data source for this service; the instance is supplied by the container and
            /// lives as long as the service's scope.
            /// </summary>
            private readonly IRepository<UserRoleToDeviceType> _userRoleToDeviceTypeRepository;

            public UserRoleToDeviceTypeService(IRepository<UserRoleToDeviceType> userRoleToDeviceTypeRepository)
            {
                _userRoleToDeviceTypeRepository = userRoleToDeviceTypeRepository;
            }

            public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken,
             int pageIndex, int pageSize)
            {
                // The query is not awaited here: the same query object is counted, then either
                // fully listed or ordered and paged, so the count and the page are separate reads.
                var repoList = _userRoleToDeviceTypeRepository.GetAsync(x => true, cancellationToken);
                int total = repoList.Count();
                // A pageSize of -1 means "no paging": every row is returned, and PageSize reports
                // the row count with PageIndex fixed at 0.
                if (pageSize == -1)
                {
                    return new JsonResponse()
                    {
                        IsSuccess = true,
                        Data = (await repoList.ToListAsync()).ToUserRoleToDeviceTypeIOModel(),
                        PageIndex = 0,
                        PageSize = total,
                        TotalCount = total
                    };
                }

                // pageIndex is zero-based. For example, pageIndex 2 and pageSize 10 skip 20 rows
                // and take rows 21 to 30 in UserRoleToDeviceTypeID order. Ordering first keeps
                // pages stable between calls.
                var lst = await repoList.OrderBy(x => x.UserRoleToDeviceTypeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = lst.ToUserRoleToDeviceTypeIOModel(),
                    PageIndex = pageIndex,
                    PageSize = pageSize,
                    TotalCount = total
                };
            }

            public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
            {
                try
                {
                    var userroletodevicetype = await _userRoleToDeviceTypeRepository.GetAsync(x => x.UserRoleToDeviceTypeID == id, cancellationToken).FirstOrDefaultAsync();
                    // If no row has this ID, the result is still a success with Data set to null,
                    // not an error.
                    var result = userroletodevicetype?.ToUserRoleToDeviceTypeIOModel();
                    return new JsonResponse
                    {
                        IsSuccess = true,
                        Data = result
                    };
                }
                catch (Exception ex)
                {
                    // Any exception thrown during the lookup or conversion is turned into a failed
                    // response carrying its message.
                    return new JsonResponse
                    {
                        IsSuccess = false,
                        ErrorCode = Core.Enums.ErrorCodes.Other,
                        Message = ex.Message
                    };
                }
            }

            public async Task<JsonResponse> StoreAsync(List<UserRoleToDeviceTypeIOModel>? model, CancellationToken cancellationToken)
            {
                var userroletodevicetype = model?.ToUserRoleToDeviceType();
                if (userroletodevicetype != null)
                {
                    foreach (var item  in userroletodevicetype)
                    {
                         // Each item is saved as soon as it is updated. If a later item fails,
                         // earlier items stay stored and the exception propagates.
                         await _userRoleToDeviceTypeRepository.UpdateAsync(item, cancellationToken, saveNow: true);
                    }
                   
                }
                // A null list, or a list that converts to null, still yields success without
                // touching the repository.
                return new JsonResponse
                {
                    IsSuccess = true
                };
            }

            public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
            {
                // Deletes by predicate and reports success whether or not a row matched.
                await _userRoleToDeviceTypeRepository.DeleteAsync(x => x.UserRoleToDeviceTypeID == id, cancellationToken, saveNow: true);

                return new JsonResponse
                {
                    IsSuccess = true
                };
            }

        public async Task<JsonResponse> GetByRoleIdAsync(long roleId, CancellationToken cancellationToken)
        {
            // Returns every mapping for the role unpaged. A role with no mappings gives an empty
            // converted list.
            var repoList = _userRoleToDeviceTypeRepository.GetAsync(x => x.UserRoleID == roleId, cancellationToken);

            var data = (await repoList.ToListAsync())?.ToUserRoleToDeviceTypeIOModel();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data,
            };
        }
    }
}
