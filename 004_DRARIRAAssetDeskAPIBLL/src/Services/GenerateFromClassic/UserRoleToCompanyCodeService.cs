/*
 * Serves the links between user roles and company codes as JsonResponse objects, reading and
 * writing through one injected IRepository of UserRoleToCompanyCode entities. Reads run a
 * repository query and convert the entities to IO models. Writes convert IO models back to
 * entities before passing them to UpdateAsync or DeleteAsync. The service offers paging, lookup by
 * id, lookup by a list of role ids, a single store, and a batch of additions and deletions. Every
 * path except lookup by id lets repository exceptions reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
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
    public class UserRoleToCompanyCodeService : IUserRoleToCompanyCodeService, IScopedDependency
    {
        #region Private Members
        private readonly IRepository<UserRoleToCompanyCode> _userRoleToCompanyCodeRepository;
        private ICurrentContextService _currentContextService;
        #endregion

        #region Constructors

        public UserRoleToCompanyCodeService(IRepository<UserRoleToCompanyCode> userRoleToCompanyCodeRepository,
            ICurrentContextService currentContextService)
        {
            _userRoleToCompanyCodeRepository = userRoleToCompanyCodeRepository;
            _currentContextService = currentContextService;

        }

        #endregion


        /// <summary>
        /// Returns one page of links, or all of them when pageSize is -1. TotalCount always holds
        /// the full row count, so callers can work out how many pages there are.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The count runs synchronously against the unfiltered query before either branch, so
            // both responses report the same total.
            var data = _userRoleToCompanyCodeRepository.GetAsync(x => true, cancellationToken); var count = data.Count();
            // -1 is the sentinel for no paging: the whole set comes back with PageIndex 0 and
            // PageSize equal to the count.
            if (pageSize == -1)
            {
                var response = new JsonResponse<object>()
                {
                    IsSuccess = true,
                    Data = (await data.ToListAsync()).ToUserRoleToCompanyCodeIOModel(),
                    PageIndex = 0,
                    PageSize = count,
                    TotalCount = count,
                };
                return response;
            }
            else
            {
                // Rows are ordered by id before Skip so that pages stay stable between calls. For
                // pageIndex 2 and pageSize 10, this skips 20 rows and returns rows 21 to 30.
                var response = new JsonResponse<object>()
                {
                    IsSuccess = true,
                    Data = (await data.OrderBy(x => x.UserRoleToCompanyCodeID).Skip(pageSize * pageIndex)
                        .Take(pageSize).ToListAsync())
                        .ToUserRoleToCompanyCodeIOModel(),
                    PageIndex = pageIndex,
                    PageSize = pageSize,
                    TotalCount = count,
                };

                return response;
            }
        }

        public async Task<JsonResponse> GetByIdAsync(Int64 id, CancellationToken cancellationToken)
        {
            // Unlike the other methods, this one catches failures and turns them into a
            // ServerError response that carries the exception message.
            try
            {
                // A missing id yields null Data while IsSuccess is still true, so callers must
                // check Data rather than IsSuccess to detect absence.
                var userroletocompanycode = (await _userRoleToCompanyCodeRepository.GetAsync(x => x.UserRoleToCompanyCodeID == id, cancellationToken)
                     .FirstOrDefaultAsync())?.ToUserRoleToCompanyCodeIOModel();

                var response = new JsonResponse<object>()
                {
                    IsSuccess = true,
                    Data = userroletocompanycode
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

        public async Task<JsonResponse> StoreAsync(UserRoleToCompanyCodeIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the write, yet the response still reports success with null Data.
            var data = model?.ToUserRoleToCompanyCode();
            if (data is not null)
                await _userRoleToCompanyCodeRepository.UpdateAsync(data, cancellationToken);
            // Data carries the id read from the converted entity after UpdateAsync returns.
            var response = new JsonResponse<object>()
            {
                IsSuccess = true,
                Data = data?.UserRoleToCompanyCodeID
            };
            return response;
        }

        public async Task<JsonResponse> DeleteAsync(Int64 id, CancellationToken cancellationToken)
        {
            // Reports success whether or not a row matched the id.
            await _userRoleToCompanyCodeRepository.DeleteAsync(x => (x.UserRoleToCompanyCodeID == id), cancellationToken);
            var response = new JsonResponse<object>()
            {
                IsSuccess = true
            };
            return response;
        }

        /// <summary>
        /// Returns the links whose UserRoleID is in roleIds, unpaged. An empty list gives an empty
        /// result.
        /// </summary>
        public async Task<JsonResponse> GetListByUserRoleIDAsync(List<int> roleIds, CancellationToken cancellationToken)
        {
            var datas = await _userRoleToCompanyCodeRepository.GetAsync(x => roleIds.Contains(x.UserRoleID), cancellationToken)
                .ToListAsync(cancellationToken);

            var response = new JsonResponse<object>()
            {
                IsSuccess = true,
                Data = datas.ToUserRoleToCompanyCodeIOModel()
            };
            return response;
        }

        public async Task<JsonResponse> UpdateByUserRoleIDAsync(UserRoleToCompanyCodeUpdateModel model, CancellationToken cancellationToken)
        {
            // A null model changes nothing and still reports success.
            if (model is not null)
            {
                // All additions are written one entity at a time before any deletion. An entry
                // listed in both collections therefore has its UpdateAsync call run before its
                // DeleteAsync call.
                if (model.AddedCompanyCodes is not null && model.AddedCompanyCodes.Count > 0)
                {
                    foreach (var addedCompanyCode in model.AddedCompanyCodes)
                    {
                        // Null entries in either list are skipped rather than failing the batch.
                        var data = addedCompanyCode?.ToUserRoleToCompanyCode();
                        if (data is not null)
                            await _userRoleToCompanyCodeRepository.UpdateAsync(data, cancellationToken);
                    }
                }

                if (model.DeletedCompanyCodes is not null && model.DeletedCompanyCodes.Count > 0)
                {
                    foreach (var deletedCompanyCode in model.DeletedCompanyCodes)
                    {
                        var data = deletedCompanyCode?.ToUserRoleToCompanyCode();
                        if (data is not null)
                            await _userRoleToCompanyCodeRepository.DeleteAsync(data, cancellationToken);
                    }
                }
            }

            var response = new JsonResponse<object>()
            {
                IsSuccess = true
            };
            return response;
        }
    }
}
