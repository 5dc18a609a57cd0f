/*
 * Serves SNMPSYSTEM records as JsonResponse results through one injected repository: a paged list,
 * a lookup by record ID or by DeviceID, a store and a delete. Outgoing entities go through
 * ToSNMPSYSTEMIOModel and incoming models through ToSNMPSYSTEM. Listing, storing and deleting let
 * exceptions reach the caller, while the two lookups report them as failed responses.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class SNMPSYSTEMService : ISNMPSYSTEMService, IScopedDependency
{
    private readonly IRepository<SNMPSYSTEM> _sNMPSYSTEMRepository;

    public SNMPSYSTEMService(IRepository<SNMPSYSTEM> sNMPSYSTEMRepository)
    {
        _sNMPSYSTEMRepository = sNMPSYSTEMRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The always-true predicate selects the whole table, and nothing runs until the count and
        // list calls below.
        var query = _sNMPSYSTEMRepository.GetAsync(x => true, cancellationToken);

        // The count is taken over the unpaged query, so TotalCount stays the full row count on
        // every page.
        int total = query.Count();

        // A value of -1 means no paging: every row comes back unordered, with PageIndex 0 and
        // PageSize equal to the total.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToSNMPSYSTEMIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // Ordering by SNMPSystemID keeps pages stable, so pageIndex 0 with pageSize 25 gives the
        // first 25 rows and pageIndex 1 the next 25.
        var list = await query.OrderBy(x => x.SNMPSystemID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse
        {
            IsSuccess = true,
            Data = list.ToSNMPSYSTEMIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {

            // A missing ID is not an error; Data is simply null.
            var snmpsystem = await _sNMPSYSTEMRepository.GetAsync(x => x.SNMPSystemID == id, cancellationToken).FirstOrDefaultAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = snmpsystem?.ToSNMPSYSTEMIOModel()
            };
        }
        catch (Exception exc)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.InternalServerError,
                Message = exc.Message
            };
        }
    }

    public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {
        try
        {

            // Returns the first row whose DeviceID equals assetid, with no ordering, so the
            // database settles any tie between rows.
            var snmpsystem = await _sNMPSYSTEMRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = snmpsystem?.ToSNMPSYSTEMIOModel()
            };
        }
        catch (Exception exc)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.InternalServerError,
                Message = exc.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(SNMPSYSTEMIOModel model, CancellationToken cancellationToken)
    {
        // A null model leaves the repository untouched, and the response still reports success
        // with null Data.
        var snmpsystem = model?.ToSNMPSYSTEM();

        if (snmpsystem is not null)
        {
            await _sNMPSYSTEMRepository.UpdateAsync(snmpsystem, cancellationToken);
        }

        // Data is the ID the entity holds after UpdateAsync, or null when nothing was stored.
        return new JsonResponse
        {
            IsSuccess = true,
            Data = (object?)snmpsystem?.SNMPSystemID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _sNMPSYSTEMRepository.DeleteAsync(x => x.SNMPSystemID == id, cancellationToken);

        return new JsonResponse { IsSuccess = true };
    }
}
