/*
 * Exposes HWController rows to callers as JsonResponse objects by way of one repository. Reads
 * either page the table ordered by HWControllerID, fetch one row by key, or list the rows for a
 * DeviceID. Entities are mapped to IO models on the way out. Stores go through the mapping on the
 * way in, and LastUpdate is set just before the repository write. Paged reads and deletes let
 * exceptions escape; the two lookups catch them and return an InternalServerError response.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class HWControllerService : IHWControllerService, IScopedDependency
{

    private readonly IRepository<HWController> _hWControllerRepository;
    public HWControllerService(IRepository<HWController> hWControllerRepository)
    {
       _hWControllerRepository = hWControllerRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 10)
    {


         var queryable = _hWControllerRepository.GetAsync(x => true, cancellationToken);


        // Counting happens before any Skip/Take, so TotalCount is the full table size even when
        // one page is returned.
        var total = queryable.Count();



        // With pageSize -1 the whole table is loaded without ordering, and PageSize reports the
        // row count.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await queryable.ToListAsync()).ToHWControllerIOModel(),
                 PageIndex = 0,
                PageSize = total,
                  TotalCount = total

            };
        }


        // The OrderBy is what gives Skip/Take a defined order; pageIndex 3 with pageSize 5 skips
        // 15 rows and returns rows 16 to 20.
        var data = await queryable.OrderBy(x => x.HWControllerID).Skip(pageSize * pageIndex).Take(pageSize)
        .ToListAsync();
        return new JsonResponse
        {
                IsSuccess = true,
                Data = data.ToHWControllerIOModel(),
                 PageIndex = pageIndex,
                PageSize = pageSize,
                  TotalCount = total
        };
    }


    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {

        try
        {
            // A missing controller produces a successful response with null Data, not a failure.
            var hwcontroller = await _hWControllerRepository.GetAsync(x => x.HWControllerID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = hwcontroller?.ToHWControllerIOModel()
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


    public async Task<JsonResponse> StoreAsync(HWControllerIOModel model, CancellationToken cancellationToken)
    {
        var hwcontroller = model?.ToHWController();
       if (hwcontroller != null)
       {
             // The stored timestamp is always local server time at the moment of the store,
             // replacing whatever the model carried.
             hwcontroller.LastUpdate = System.DateTime.Now;
await _hWControllerRepository.UpdateAsync(hwcontroller, cancellationToken);
       }
        // The returned Data is the entity's HWControllerID after the repository call, or null when
        // no model was given.
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = hwcontroller?.HWControllerID
        };
    }




    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success comes back even when no row had the ID.
        await _hWControllerRepository.DeleteAsync(x => x.HWControllerID == id, cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
        };
    }

    public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {

        try
        {
            // A device with no controllers gives an empty list and a successful response.
            var hwcontroller = await _hWControllerRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync();
           var hwcontrollerios = hwcontroller?.ToHWControllerIOModel();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = hwcontrollerios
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
