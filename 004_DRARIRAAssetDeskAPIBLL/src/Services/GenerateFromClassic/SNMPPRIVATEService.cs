/*
 * Serves SNMPPRIVATE records as JsonResponse results through one injected repository: a paged
 * list, a lookup by record ID, a lookup by device, a store and a delete. Entities are mapped to IO
 * models on the way out and back to entities on the way in. Only the two lookups catch exceptions
 * and return them as failed responses.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class SNMPPRIVATEService : ISNMPPRIVATEService, IScopedDependency
{
    private readonly IRepository<SNMPPRIVATE> _sNMPPRIVATERepository;

    public SNMPPRIVATEService(IRepository<SNMPPRIVATE> sNMPPRIVATERepository)
    {
        _sNMPPRIVATERepository = sNMPPRIVATERepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _sNMPPRIVATERepository.GetAsync(x => true, cancellationToken);

        // Counted before paging so TotalCount covers every row, not just the current page.
        int total = query.Count();

        // A page size of -1 returns all rows unordered in one response, with PageSize set to the
        // row count.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToSNMPPRIVATEIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // Pages are zero-based and ordered by SNMPPrivateID, so pageIndex 2 with pageSize 10 skips
        // 20 rows and returns rows 21 to 30.
        var list = await query.OrderBy(x => x.SNMPPrivateID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse
        {
            IsSuccess = true,
            Data = list.ToSNMPPRIVATEIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {

            // When nothing matches, the response still succeeds and carries null Data.
            var snmpprivate = await _sNMPPRIVATERepository.GetAsync(x => x.SNMPPrivateID == id, cancellationToken).FirstOrDefaultAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = snmpprivate?.ToSNMPPRIVATEIOModel()
            };
        }
        catch (Exception exc)
        {
            // Any exception from the query becomes an internal server error carrying its message.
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

            // Matches on DeviceID with no ordering, so if several rows share a device, the
            // database decides which one comes back.
            var snmpprivate = await _sNMPPRIVATERepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = snmpprivate?.ToSNMPPRIVATEIOModel()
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

    public async Task<JsonResponse> StoreAsync(SNMPPRIVATEIOModel model, CancellationToken cancellationToken)
    {
        var snmpprivate = model?.ToSNMPPRIVATE();

        // A null model writes nothing, yet the response still reports success with null Data.
        if (snmpprivate is not null)
        {
            await _sNMPPRIVATERepository.UpdateAsync(snmpprivate, cancellationToken);
        }

        return new JsonResponse
        {
            IsSuccess = true,
            Data = (object?)snmpprivate?.SNMPPrivateID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is reported whether or not a row with this ID existed.
        await _sNMPPRIVATERepository.DeleteAsync(x => x.SNMPPrivateID == id, cancellationToken);

        return new JsonResponse { IsSuccess = true };
    }
}
