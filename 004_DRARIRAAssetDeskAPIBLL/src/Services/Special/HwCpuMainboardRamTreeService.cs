/*
 * Reads hardware inventory from the baseboard, CPU, physical memory and TPM repositories and wraps
 * the results in JsonResponse objects. GetAsync pages through every baseboard row.
 * GetByAssetIdAsync runs four queries one after another, all filtered by the same DeviceID, and
 * puts their results into one tree model. The methods share only the injected repositories, so
 * they can be called in any order.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using System.Linq;
namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public class HwCpuMainboardRamTreeService : IHwCpuMainboardRamTreeService, IScopedDependency
    {

        private readonly IRepository<HWBaseBoard> _hWBaseBoardRepository;
        private readonly IRepository<HWCPU> _hwCpuRepository;
        private readonly IRepository<HWPhysMem> _hwPhysMemRepository;
        private readonly IRepository<HWTPM> _hwTpmRepository;
        public HwCpuMainboardRamTreeService(
            IRepository<HWBaseBoard> hWBaseBoardRepository,
               IRepository<HWCPU> hwCpuRepository,
            IRepository<HWPhysMem> hwPhysMemRepository,
            IRepository<HWTPM> hwTpmRepository
               )
        {
            _hWBaseBoardRepository = hWBaseBoardRepository;
            _hwCpuRepository = hwCpuRepository;
            _hwPhysMemRepository = hwPhysMemRepository;
            _hwTpmRepository = hwTpmRepository;
        }
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {

            // The predicate matches every row, so total counts all baseboards, not just the rows
            // on the requested page.
            var query = _hWBaseBoardRepository.GetAsync(x => true, cancellationToken);
            int total = query.Count();
            // A pageSize of -1 turns paging off: all rows come back unordered, PageIndex is 0 and
            // PageSize reports the total. For example, 37 rows give PageSize 37.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToHWBaseBoardIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };

            }
            // Ordering by HWBaseBoardID keeps the pages consistent. With pageIndex 2 and pageSize
            // 10, Skip drops 20 rows and Take returns rows 21 to 30. This method has no try/catch,
            // so query errors reach the caller.
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (await query.OrderBy(x => x.HWBaseBoardID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToHWBaseBoardIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        //getByID
        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Only the first matching board and TPM are kept, and any further rows are
                // ignored. A device without one leaves MainBoard or TPM null through the
                // null-conditional calls below.
                var BaseBoard = await _hWBaseBoardRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
                var TPM = await _hwTpmRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
                //cai nay keu list
                var RAMs = await _hwPhysMemRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync();
                // RAM and CPU are read as full lists, which are empty when the device has no such
                // rows.
                var cpus = await _hwCpuRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync();
                HwCpuMainboardRamTreeIOModel  tt = new HwCpuMainboardRamTreeIOModel()
                {
                    CPU= cpus.ToHWCPUIOModel(),
                    MainBoard= BaseBoard?.ToHWBaseBoardIOModel(),
                    RAM= RAMs?.ToHWPhysMemListIOModel(),
                    TPM= TPM?.ToHWTPMIOModel()
                };
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = tt
                };
            }
            catch (Exception ex)
            {
                // Any exception from the queries or mappings becomes a failed response with
                // UnknownException and the exception message, and is not rethrown.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UnknownException,
                    Message = ex.Message
                };
            }
        }

    }
}
