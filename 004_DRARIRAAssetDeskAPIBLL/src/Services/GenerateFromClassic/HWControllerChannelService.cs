/*
 * Serves HWControllerChannel rows through a single repository, returning each outcome as a
 * JsonResponse. GetAsync either pages the table by HWControllerChannelID or returns it whole.
 * GetByIdAsync and GetListByAssetIdAsync look rows up by their own key or by DeviceID and turn
 * exceptions into InternalServerError responses. StoreAsync converts the IO model to an entity,
 * stamps LastUpdate and hands it to the repository. DeleteAsync removes by key.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class HWControllerChannelService : IHWControllerChannelService, IScopedDependency
{

    private readonly IRepository<HWControllerChannel> _hWControllerChannelRepository;
    public HWControllerChannelService(IRepository<HWControllerChannel> hWControllerChannelRepository)
    {
       _hWControllerChannelRepository = hWControllerChannelRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 10)
    {


         var queryable = _hWControllerChannelRepository.GetAsync(x => true, cancellationToken);


        // The total is counted on the unpaged query, so clients can compute the page count from
        // TotalCount and PageSize.
        var total = queryable.Count();



        // Passing -1 returns every row in one response; PageIndex is forced to 0 and PageSize
        // equals the total, so the result reads as a single full page.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await queryable.ToListAsync()).ToHWControllerChannelIOModel(),
                 PageIndex = 0,
                PageSize = total,
                  TotalCount = total

            };
        }


        // Sorting by HWControllerChannelID fixes the row order that Skip/Take slice; for example,
        // pageIndex 0 with pageSize 10 skips nothing and takes the first ten.
        var data = await queryable.OrderBy(x => x.HWControllerChannelID).Skip(pageSize * pageIndex).Take(pageSize)
        .ToListAsync();
        return new JsonResponse
        {
                IsSuccess = true,
                Data = data.ToHWControllerChannelIOModel(),
                 PageIndex = pageIndex,
                PageSize = pageSize,
                  TotalCount = total
        };
    }


    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {

        try
        {
            // If no row has this ID, Data is null while IsSuccess stays true, so callers must
            // check Data to detect a miss.
            var hwcontrollerchannel = await _hWControllerChannelRepository.GetAsync(x => x.HWControllerChannelID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = hwcontrollerchannel?.ToHWControllerChannelIOModel()
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.InternalServerError,
                Message = ex.Message

            };

        }
    }


    public async Task<JsonResponse> StoreAsync(HWControllerChannelIOModel model, CancellationToken cancellationToken)
    {
        var hwcontrollerchannel = model?.ToHWControllerChannel();
       if (hwcontrollerchannel != null)
       {
             // LastUpdate is overwritten with local server time on every store, so any value sent
             // in the model is discarded.
             hwcontrollerchannel.LastUpdate = System.DateTime.Now;
await _hWControllerChannelRepository.UpdateAsync(hwcontrollerchannel, cancellationToken);
       }
        // When the model is null, nothing is written and the response still succeeds, with null
        // Data.
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = hwcontrollerchannel?.HWControllerChannelID
        };
    }




    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // The response is the same whether zero rows or one row matched, and exceptions from the
        // repository are not caught.
        await _hWControllerChannelRepository.DeleteAsync(x => x.HWControllerChannelID == id, cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
        };
    }

    public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {

        try
        {
            // An asset with no channels yields an empty list, not an error.
            var hwcontrollerchannel = await _hWControllerChannelRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync();
           var hwcontrollerchannelios = hwcontrollerchannel?.ToHWControllerChannelIOModel();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = hwcontrollerchannelios
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.InternalServerError,
                Message = ex.Message

            };

        }
    }





}
