/*
 * Provides paged listing, read by id, listing by device, store and delete operations for printer
 * records, and wraps each result in a JsonResponse. All data access goes through the single
 * injected repository. ToHWPrinterIOModel maps entities to IO models for output, and ToHWPrinter
 * maps an incoming IO model to an entity. Only the read-by-id and by-device methods catch
 * exceptions and report them as failures with ExceptionError, while listing, store and delete let
 * them propagate.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.EntityFrameworkCore;


namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class HWPrinterService: IHWPrinterService, IScopedDependency
    {
        private readonly IRepository<HWPrinter> _hWPrinterRepository;
        public HWPrinterService(IRepository<HWPrinter> hWPrinterRepository)
        {
            _hWPrinterRepository = hWPrinterRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The predicate always returns true, so the query covers the whole table and runs only
            // when it is counted or listed.
            var list = _hWPrinterRepository.GetAsync(x => true, cancellationToken);

            // The rows are counted synchronously before paging, so TotalCount gives the size of
            // the whole table, not the size of the page.
            var total = list.Count();
            // Passing -1 as pageSize returns all rows without ordering or skipping, reports page
            // 0, and sets PageSize equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await list.ToListAsync()).ToHWPrinterIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Sorting by HWPrinterID gives a fixed row order for paging, and the offset is
            // pageSize * pageIndex: page 0 of size 25 returns rows 1 to 25, and page 1 returns
            // rows 26 to 50.
            var model = await list.OrderBy(x => x.HWPrinterID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = model.ToHWPrinterIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // When no printer has this id, the model is null and the response is still
                // successful, with null Data.
                var model = await _hWPrinterRepository.GetAsync(x => x.HWPrinterID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = model?.ToHWPrinterIOModel()
                };
            }
            catch (Exception ex)
            {
                // Exceptions are reported as a failed response that carries the exception message
                // and ErrorCodes.ExceptionError.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ExceptionError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(HWPrinterIOModel model, CancellationToken cancellationToken)
        {
            // When the model is null, the entity is also null, so the write is skipped and the
            // success response carries null Data.
            var entity = model?.ToHWPrinter();

            if (entity is not null)
            {
                await _hWPrinterRepository.UpdateAsync(entity, cancellationToken);
            }

            // HWPrinterID is read after UpdateAsync has run, so the caller gets the entity's id as
            // it stands after the write.
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = entity?.HWPrinterID,
            };
        }


        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response is successful whether or not a printer with this id existed, and this
            // method does not catch exceptions.
            await _hWPrinterRepository.DeleteAsync(x => x.HWPrinterID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // The filter compares DeviceID with the asset id, so the result lists all printer
                // records of that device.
                var model = await _hWPrinterRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync();

                var result = model?.ToHWPrinterIOModel();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {

                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ExceptionError,
                    Message = ex.Message
                };
            }
        }
    }
}
