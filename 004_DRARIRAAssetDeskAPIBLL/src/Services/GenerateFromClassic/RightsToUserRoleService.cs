/*
 * Reads and writes role-to-right assignment rows through one injected repository, wrapping every
 * result in a JsonResponse and converting between entities and IO models with
 * ToRightsToUserRoleIOModel and ToRightsToUserRole. Reads cover a paged listing, lookup by ID, the
 * rows for a given list of role IDs, and the right IDs of the roles the context service reports
 * for the caller. Writes apply a batch of added and removed assignments, or delete one row by ID.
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

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class RightsToUserRoleService : IRightsToUserRoleService, IScopedDependency
{
    /// <summary>
    ///  Send required services in constructor
    /// </summary>
    private readonly IRepository<RightsToUserRole> _rightsToUserRoleRepository;
    /// <summary>
    /// Used only by GetUserRoleRights, to get the role IDs of the current caller.
    /// </summary>
    private ICurrentContextService _currentContextService;
    public RightsToUserRoleService(IRepository<RightsToUserRole> rightsToUserRoleRepository, ICurrentContextService currentContextService)
    {
        _rightsToUserRoleRepository = rightsToUserRoleRepository;
        _currentContextService = currentContextService;
    }

    /// <summary>
    /// get entities by pagination
    /// </summary>
    /// <param name="cancellationToken">request aborted</param>
    /// <param name="pageIndex">index of page</param>
    /// <param name="pageSize">length of page</param>
    /// <returns>List of RightsToUserRole</returns>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _rightsToUserRoleRepository.GetAsync(x => true, cancellationToken);

        // Counted before paging, so TotalCount reports all rows rather than just the returned
        // page.
        var total = query.Count();

        // A page size of -1 turns paging off: every row comes back without the ID ordering,
        // reported as page 0 with PageSize equal to the total.
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToRightsToUserRoleIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // Ordering by ID makes Skip and Take deterministic; for example, pageIndex 2 with pageSize
        // 10 skips 20 rows and returns rows 21 to 30.
        var list = await query.OrderBy(x => x.RightsToUserRoleID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.ToRightsToUserRoleIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    /// <summary>
    /// Find RightsToUserRole By Id
    /// </summary>
    /// <param name="id">id of needed RightsToUserRole</param>
    /// <param name="cancellationToken">request aborted</param>
    /// <returns>RightsToUserRole</returns>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        // Only this lookup turns exceptions into a failed response carrying DATABASE_ERROR and the
        // exception message; the other methods here let exceptions propagate.
        try
        {
            var entity = await _rightsToUserRoleRepository.GetAsync(x => x.RightsToUserRoleID == id, cancellationToken)
                .FirstOrDefaultAsync();

            // A missing row gives null Data while IsSuccess stays true, so callers must check Data
            // rather than the flag.
            RightsToUserRoleIOModel? retEntity = entity?.ToRightsToUserRoleIOModel();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = retEntity
            };
        }
        catch (Exception e)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.DATABASE_ERROR,
                Message = e.Message,
            };
        }
    }

    /// <summary>
    /// Store new RightsToUserRole entries and delete removed ones
    /// </summary>
    /// <param name="model">new and deleted RightsToUserRole entries</param>
    /// <param name="cancellationToken">request aborted</param>
    /// <returns>success state</returns>
    public async Task<JsonResponse> StoreAsync(RightsToUserRoleUpdateModel model, CancellationToken cancellationToken)
    {
        // A null model, or one whose lists are null or empty, still ends in a success response
        // without any repository call.
        if (model != null)
        {
            if (model.NewRights != null && model.NewRights.Count > 0)
            {
                // Additions run first, with one awaited repository call per item, and null items
                // are skipped.
                foreach (var item in model.NewRights)
                {
                    var newRight = item?.ToRightsToUserRole();
                    if (newRight != null)
                    {
                        await _rightsToUserRoleRepository.UpdateAsync(newRight, cancellationToken);
                    }
                }
            }

            // Removals run after the additions, and each item is converted back to an entity for
            // the entity-based DeleteAsync.
            if (model.DeletedRights != null && model.DeletedRights.Count > 0)
            {
                foreach (var item in model.DeletedRights)
                {
                    var newRight = item?.ToRightsToUserRole();
                    if (newRight != null)
                    {
                        await _rightsToUserRoleRepository.DeleteAsync(newRight, cancellationToken);
                    }
                }
            }
        }


        // Success is reported without reading any outcome of the repository calls.
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }

    /// <summary>
    /// Delete RightsToUserRole by id
    /// </summary>
    /// <param name="id">id of needed RightsToUserRole</param>
    /// <param name="cancellationToken">request aborted</param>
    /// <returns></returns>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _rightsToUserRoleRepository.DeleteAsync(x => x.RightsToUserRoleID == id, cancellationToken);

        return new JsonResponse()
        {
            IsSuccess = true
        };
    }

    public async Task<JsonResponse> GetUserRoleRights(CancellationToken cancellationToken)
    {
        // These role IDs are used as a set: a row matches when its UserRoleID is one of them.
        var userRoleIds = _currentContextService.GetCurrentUserRoleId();

        // Only RightAssetDeskID is selected, so Data is a plain list of right IDs rather than IO
        // models, and a right held by several of the roles appears once per matching row.
        var rights = await _rightsToUserRoleRepository.GetAsync(x => userRoleIds.Contains((long)x.UserRoleID), cancellationToken)
            .Select(x => x.RightAssetDeskID)
            .ToListAsync();

        return new JsonResponse()
        {
            IsSuccess = true,
            Data = rights ?? new List<int>()
        };
    }

    public async Task<JsonResponse> GetUserRoleRightsByRoleIdsAsync(List<long> lstUserRoleID, CancellationToken cancellationToken)
    {
        // Matches rows whose UserRoleID is in the given list; Distinct is applied to whole rows
        // before they are loaded and mapped.
        var rights = await _rightsToUserRoleRepository.GetAsync(x => lstUserRoleID.Contains((long)x.UserRoleID), cancellationToken)
            .Distinct()
            .ToListAsync();

        return new JsonResponse()
        {
            IsSuccess = true,
            Data = rights.ToRightsToUserRoleIOModel() ?? new List<RightsToUserRoleIOModel>()
        };
    }

    public async Task<JsonResponse> GetSpecialRightByRoleIdsAsync(List<long> lstUserRoleID, CancellationToken cancellationToken)
    {
        // Uses the same role filter as above, narrowed further to rows whose RightAssetDeskID
        // equals 148.
        var rights = await _rightsToUserRoleRepository.GetAsync(x => lstUserRoleID.Contains((long)x.UserRoleID), cancellationToken)
            .Where(x => x.RightAssetDeskID == 148).ToListAsync();

        return new JsonResponse()
        {
            IsSuccess = true,
            Data = rights != null ? rights.ToRightsToUserRoleIOModel() : null
        };
    }
}
