/*
 * Serves paged lists, single lookups, stores and deletes of RoomNWSocket rows through one injected
 * repository, mapping entities to and from RoomNWSocketIOModel and wrapping each result in a
 * JsonResponse. The methods are independent and share no state beyond the repository.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class RoomNWSocketService : IRoomNWSocketService, IScopedDependency
{
    private readonly IRepository<RoomNWSocket> _roomNWSocketRepository;
    public RoomNWSocketService(IRepository<RoomNWSocket> roomNWSocketRepository)
    {
        _roomNWSocketRepository = roomNWSocketRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The predicate x => true selects every row, and the count runs on this unpaged query, so
        // TotalCount is the full row count whatever page is asked for.
        var query = _roomNWSocketRepository.GetAsync(x => true, cancellationToken);
        var total = query.Count();
        // A page size of -1 turns paging off: all rows come back unsorted, with PageIndex reported
        // as 0 and PageSize equal to the total.
        if (pageSize == -1)
        {
            return new JsonResponse {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToRoomNWSocketIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total, };
        }

        // Rows are ordered by ID so pages are stable; pageIndex 2 with pageSize 10 skips 20 rows
        // and returns positions 21 to 30.
        var model = await query.OrderBy(x => x.RoomNWSocketID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse {
            IsSuccess = true,
            Data = model.ToRoomNWSocketIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // A missing ID yields a successful response with null Data; only a thrown exception
            // produces IsSuccess false.
            var data = await _roomNWSocketRepository.GetAsync(x => x.RoomNWSocketID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse { IsSuccess = true, Data = data?.ToRoomNWSocketIOModel() };
        }
        catch (Exception e)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.Exception, Message = e.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(RoomNWSocketIOModel model, CancellationToken cancellationToken)
    {
        var roomnwsocket = model?.ToRoomNWSocket();
        // A null model skips the repository call and still reports success with null Data.
        if (roomnwsocket != null)
        {
            await _roomNWSocketRepository.UpdateAsync(roomnwsocket, cancellationToken, true);
        }

        return new JsonResponse { IsSuccess = true, Data = roomnwsocket?.RoomNWSocketID };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _roomNWSocketRepository.DeleteAsync(x => x.RoomNWSocketID == id, cancellationToken, true);
        return new JsonResponse { IsSuccess = true };
    }
}
