/*
 * Collects drive-related hardware for one device by querying the storage, logical disk and USB
 * repositories with the same DeviceID. It merges the three lists into a single HwDriveIOModel
 * returned inside a JsonResponse. The queries run one after another, and a failure in any of them
 * yields a failed response rather than a thrown exception.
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

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public class HWDriveService : IHwDriveService, IScopedDependency
    {
        /// <summary>
        /// Only some rows from these tables reach the result: storage rows whose Category is FLOPPY
        /// or TAPEDRIVE, and USB rows whose Service is "disk". Logical disks are taken unfiltered.
        /// </summary>
        private readonly IRepository<HWStorage> _hwStorageRepository;
        private readonly IRepository<HWLogicalDisk> _hwLogicalDiskRepository;
        private readonly IRepository<HWUSB> _hwUSBRepository;

        public HWDriveService(
            IRepository<HWStorage> hwStorageRepository,
            IRepository<HWLogicalDisk> hwLogicalDiskRepository,
            IRepository<HWUSB> hwUSBRepository)
        {
            _hwStorageRepository = hwStorageRepository;
            _hwLogicalDiskRepository = hwLogicalDiskRepository;
            _hwUSBRepository = hwUSBRepository;
        }

        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            // When the device has no matching rows, ToListAsync gives an empty list, so each
            // mapping call receives an empty list and never null.
            try
            {
                // 1. Storage: FLOPPY & TAPEDRIVE
                var storage = await _hwStorageRepository
                    .GetAsync(x => x.DeviceID == assetid &&
                                   (x.Category == "FLOPPY" || x.Category == "TAPEDRIVE"),
                              cancellationToken)
                    .ToListAsync();

                // 2. Logical Disk
                var logicalDisk = await _hwLogicalDiskRepository
                    .GetAsync(x => x.DeviceID == assetid, cancellationToken)
                    .ToListAsync();

                // 3. USB Storage Devices
                var usbStorage = await _hwUSBRepository
                    .GetAsync(x => x.DeviceID == assetid && x.Service == "disk",
                              cancellationToken)
                    .ToListAsync();

                // 4. Combine into one model
                var result = new HwDriveIOModel
                {
                    Storage = storage.ToHWStorageIOModel(),   //dùng extension cho list
                    LogicalDisk = logicalDisk.ToHWLogicalDiskIOModel(),
                    UsbStorage = usbStorage.ToHWUSBIOModel()
                };

                // On success Data holds the combined model; the response sets no paging fields.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                // The caught exception's message is returned with ErrorCodes.UnknownException, so
                // callers must check IsSuccess instead of relying on catching an exception.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UnknownException,
                    Message = ex.Message
                };
            }
        }
    }
}
