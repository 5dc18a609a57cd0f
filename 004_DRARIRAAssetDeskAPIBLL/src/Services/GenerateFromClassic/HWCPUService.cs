/*
 * Reads, stores and deletes HWCPU rows through one injected repository and wraps every result in a
 * JsonResponse. GetAsync pages the whole table. GetByIdAsync filters by key and
 * GetListByAssetIdAsync filters by DeviceID. StoreAsync maps an incoming IO model to the entity
 * before passing it on. Results are mapped back to IO models before they are returned.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class HWCPUService : IHWCPUService, IScopedDependency
{

    private readonly IRepository<HWCPU> _hWCPURepository;
    public HWCPUService(IRepository<HWCPU> hWCPURepository)
    {
       _hWCPURepository = hWCPURepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 10)
    {


         var queryable = _hWCPURepository.GetAsync(x => true, cancellationToken);


        // The count runs as its own query before paging, so TotalCount covers every row and not
        // just the returned page.
        var total = queryable.Count();



        // A pageSize of -1 turns paging off: all rows come back unordered, and PageSize is set to
        // the total.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await queryable.ToListAsync()).ToHWCPUIOModel(),
                 PageIndex = 0,
                PageSize = total,
                  TotalCount = total

            };
        }


        // Ordering by key before Skip/Take keeps pages stable between calls; pageIndex 2 with
        // pageSize 10 skips 20 rows and returns rows 21 to 30.
        var data = await queryable.OrderBy(x => x.HWCPUID).Skip(pageSize * pageIndex).Take(pageSize)
        .ToListAsync();
        return new JsonResponse
        {
                IsSuccess = true,
                Data = data.ToHWCPUIOModel(),
                 PageIndex = pageIndex,
                PageSize = pageSize,
                  TotalCount = total
        };
    }


    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {

        try
        {
            // An unknown ID is not an error here, because FirstOrDefaultAsync yields null and the
            // response succeeds with null Data.
            var hwcpu = await _hWCPURepository.GetAsync(x => x.HWCPUID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = hwcpu?.ToHWCPUIOModel()
            };
        }
        catch (Exception ex)
        {
            // Only a thrown exception reaches this branch, and its message is passed to the
            // caller.
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.InternalServerError,
                Message = ex.Message

            };

        }
    }


    public async Task<JsonResponse> StoreAsync(HWCPUIOModel model, CancellationToken cancellationToken)
    {
        // A null model writes nothing but still reports success, with null Data.
        var hwcpu = model?.ToHWCPU();
       if (hwcpu != null)
       {
await _hWCPURepository.UpdateAsync(hwcpu, cancellationToken);
       }
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = hwcpu?.HWCPUID
        };
    }




    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is reported whether or not any row matched the ID.
        await _hWCPURepository.DeleteAsync(x => x.HWCPUID == id, cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
        };
    }

    public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {

        try
        {
            var hwcpu = await _hWCPURepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync();


            return new JsonResponse()
            {
                IsSuccess = true,
                Data = hwcpu == null ? null : hwcpu.ToHWCPUIOModel()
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
