/*
 * Reads and writes room action stock rows through one injected repository, wrapping each result in
 * a JsonResponse and converting with ToRoomActionStockIOModel and ToRoomActionStock. Listing can
 * be paged or return every row, lookup by ID returns null Data when nothing matches, and deletion
 * is by ID. StoreAsync is the only write that adds audit data: it stamps the row with the caller's
 * user name from the context service and the local time before handing it to the repository.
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

public class RoomActionStockService : IRoomActionStockService, IScopedDependency
{
    /// <summary>
    ///  Send required services in constructor
    /// </summary>
    private readonly IRepository<RoomActionStock> _roomActionStockRepository;
    /// <summary>
    /// Used only by StoreAsync, to read the user name written into the audit fields.
    /// </summary>
    private readonly ICurrentContextService _currentContextService;
    public RoomActionStockService(IRepository<RoomActionStock> roomActionStockRepository,
                                  ICurrentContextService currentContextService)
    {
        _roomActionStockRepository = roomActionStockRepository;
        _currentContextService = currentContextService;
    }

    /// <summary>
    /// get entities by pagination
    /// </summary>
    /// <param name="cancellationToken">request aborted</param>
    /// <param name="pageIndex">index of page</param>
    /// <param name="pageSize">length of page</param>
    /// <returns>List of RoomActionStock</returns>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _roomActionStockRepository.GetAsync(x => true, cancellationToken);

        // Counted over all rows before paging, so TotalCount is the full row count.
        var total = query.Count();

        // A page size of -1 turns paging off: the whole table comes back without ID ordering,
        // reported as page 0 with PageSize equal to the total.
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToRoomActionStockIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // Skip is pageSize times pageIndex, so pageIndex 0 with pageSize 25 returns the first 25
        // rows by ID, and pageIndex 3 returns rows 76 to 100.
        var list = await query.OrderBy(x => x.RoomActionStockID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.ToRoomActionStockIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    /// <summary>
    /// Find RoomActionStock By Id
    /// </summary>
    /// <param name="id">id of needed RoomActionStock</param>
    /// <param name="cancellationToken">request aborted</param>
    /// <returns>RoomActionStock</returns>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        // Database or mapping exceptions become a failed response carrying DATABASE_ERROR and the
        // exception text, while a missing row is still a success with null Data.
        try
        {
            var entity = await _roomActionStockRepository.GetAsync(x => x.RoomActionStockID == id, cancellationToken)
                .FirstOrDefaultAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = entity != null ? entity.ToRoomActionStockIOModel() : null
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
    /// Create RoomActionStock
    /// </summary>
    /// <param name="model">new RoomActionStock</param>
    /// <param name="cancellationToken">request aborted</param>
    /// <returns>id of RoomActionStock</returns>
    public async Task<JsonResponse> StoreAsync(RoomActionStockIOModel model, CancellationToken cancellationToken)
    {
        var entity = model?.ToRoomActionStock();
        string current = _currentContextService.GetCurrentUserName();
        // A null model skips saving but still returns success, with null Data.
        if (entity != null)
        {
            // DateTime.Now records the server's local time, not UTC.
            entity.LastUpdate = DateTime.Now;
            entity.LastUpdateUser = current;
            entity.LastUpdateLogOnUser = current;

            // The ID is read from the entity after this call, so Data carries whatever
            // RoomActionStockID the entity holds once the repository returns.
            await _roomActionStockRepository.UpdateAsync(entity, cancellationToken);
        }
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = entity?.RoomActionStockID
        };
    }

    /// <summary>
    /// Delete RoomActionStock by id
    /// </summary>
    /// <param name="id">id of needed RoomActionStock</param>
    /// <param name="cancellationToken">request aborted</param>
    /// <returns></returns>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is returned without reading any result of the delete.
        await _roomActionStockRepository.DeleteAsync(x => x.RoomActionStockID == id, cancellationToken);

        return new JsonResponse()
        {
            IsSuccess = true
        };
    }
}
