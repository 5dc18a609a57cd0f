/*
 * Serves chassis records as JsonResponse envelopes through one injected repository: a full or
 * paged listing, a lookup by ID, the chassis of one device, a store and a delete. Reads filter
 * with a predicate, turn the entities into IO models through ToHWChassisIOModel and wrap them.
 * Store converts with ToHWChassis and passes the entity to the repository. Unlike the battery and
 * card lookups by asset, this one returns a single record, not a list.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class HWChassisService : IHWChassisService, IScopedDependency
{
    /// <summary>
    /// The only member state; each operation goes through it.
    /// </summary>
    private readonly DRARIRA.AssetDesk.API.Core.Data.IRepository<HWChassis> _hWChassisRepository;

    public HWChassisService(
        DRARIRA.AssetDesk.API.Core.Data.IRepository<HWChassis> hWChassisRepository

    )
    {
        _hWChassisRepository = hWChassisRepository;
    }

    /// <summary>
    /// A pageSize of -1 means everything: the response reports PageIndex 0 and PageSize equal to
    /// the count. Otherwise the rows are sorted by HWChassisID so that pages stay stable, and
    /// pageIndex 1 with pageSize 50 returns rows 51 to 100. Exceptions here are not turned into a
    /// failure response.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _hWChassisRepository.GetAsync(x => true, cancellationToken);

        // TotalCount reflects every row, not only the page, and comes from its own synchronous
        // query.
        var total = query.Count();
        if (pageSize == -1)
        {
            var data = await query.ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToHWChassisIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        var items = await query.OrderBy(x => x.HWChassisID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse
        {
            IsSuccess = true,
            Data = items.ToHWChassisIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    /// <summary>
    /// A missing chassis gives IsSuccess true with null Data. Only a thrown exception gives
    /// IsSuccess false, with ErrorCodes.Exception and the message.
    /// </summary>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var item = await _hWChassisRepository.GetAsync(x => x.HWChassisID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.ToHWChassisIOModel()
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.Exception,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// A null model writes nothing and returns success with null Data. Otherwise Data carries the
    /// HWChassisID read from the entity after UpdateAsync.
    /// </summary>
    public async Task<JsonResponse> StoreAsync(HWChassisIOModel model, CancellationToken cancellationToken)
    {
        var item = model?.ToHWChassis();
        if (item != null)
        {
            await _hWChassisRepository.UpdateAsync(item, cancellationToken);
        }

        return new JsonResponse
        {
            IsSuccess = true,
            Data = item?.HWChassisID
        };
    }

    /// <summary>
    /// Success does not depend on whether a matching row existed.
    /// </summary>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _hWChassisRepository.DeleteAsync(x => x.HWChassisID == id, cancellationToken);
        return new JsonResponse
        {
            IsSuccess = true
        };
    }

    public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {
        try
        {
            // FirstOrDefaultAsync keeps at most one chassis per device. With no ordering, this
            // code does not fix which row is returned when several share the DeviceID. No match
            // gives null Data.
            var item = await _hWChassisRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
            var result = item?.ToHWChassisIOModel();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.Exception,
                Message = ex.Message
            };
        }
    }


}
