/*
 * Reads and writes the links between assets and the physical hosts they run on. GetByAssetIdAsync
 * loads the virtual records for the requested ids. It then fetches the device rows for both the
 * assets and their hosts in one query, to fill in names and the virtual flag. Requested ids
 * without a record get default rows. StoreAssetVirtualAsync writes each model back as a virtual
 * record when it converts to one, and sets the device's IsVirtual flag in every case.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public class AssetVirtualService : IAssetVirtualService, Core.Autofac.IScopedDependency
    {
        private readonly IRepository<Device> _deviceRepository;
        private readonly IRepository<DeviceVirtual> _deviceVirtualRepository;
        private readonly IRepository<LogGroup> _logGroupRepository;
        private Core.Authentication.ICurrentContextService _currentContextService;

        public AssetVirtualService(IRepository<Device> deviceRepository, IRepository<DeviceVirtual> deviceVirtualRepository, IRepository<LogGroup> logGroupRepository, Core.Authentication.ICurrentContextService currentContextService)
        {
            _deviceRepository = deviceRepository;
            _deviceVirtualRepository = deviceVirtualRepository;
            _logGroupRepository = logGroupRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetByAssetIdAsync(List<long> assetIds, CancellationToken cancellationToken)
        {
            try
            {
                // The cast to long lets the stored int ids match the long ids that callers pass.
                var virtualDevices = await _deviceVirtualRepository.GetAsync(x => assetIds.Contains((long)x.DeviceID), cancellationToken).ToListAsync(cancellationToken);
                // Both the asset id and its host id go in, so one query returns both names; a
                // record with DeviceID 5 and host 9 adds [5, 9], while a null host adds 0.
                List<int> deviceIds = new List<int>();
                foreach(var item in virtualDevices)
                {
                    deviceIds.Add(item.DeviceID);
                    deviceIds.Add(Convert.ToInt32(item.ConnectedDeviceID));
                }
                var devices = await _deviceRepository.GetAsync(x => deviceIds.Contains(x.DeviceID), cancellationToken).ToListAsync(cancellationToken);

                List<AssetVirtualIOModel> lst = new List<AssetVirtualIOModel>();
                // Each virtual record yields one row, and names are matched in memory; when the
                // device row is missing or its flag is null, IsVirtual falls back to false.
                foreach (var item in virtualDevices)
                {
                    lst.Add( new AssetVirtualIOModel()
                    {
                        AssetID = item.DeviceID,
                        AssetName = devices.Where(x => x.DeviceID == item.DeviceID).Select(x =>x.HostName).FirstOrDefault(),
                        AssetVirtualID = item.DeviceVirtualID,
                        ConnectedAssetID = item.ConnectedDeviceID != null ? (long)item.ConnectedDeviceID : null,
                        ConnectedPhysicalHostAssetName = devices.Where(x => x.DeviceID == item.ConnectedDeviceID).Select(x => x.HostName).FirstOrDefault(),
                        IsVirtual = devices.Where(x => x.DeviceID == item.DeviceID).Select(x => x.IsVirtual).FirstOrDefault() ?? false,
                    });
                }
                foreach (var id in assetIds)
                {
                    // Only assets with a virtual record have a row so far, so every other
                    // requested asset gets a default row here.
                    if (!virtualDevices.Any(x => x.DeviceID == id))
                    {
                        lst.Add(new AssetVirtualIOModel()
                        {
                            AssetID = id,
                            AssetName = "",
                            AssetVirtualID = null,
                            ConnectedAssetID = null,
                            ConnectedPhysicalHostAssetName = null,
                            IsVirtual = false
                        });
                    }
                }
                // Rows for assets with records come first and default rows follow, so the order
                // can differ from assetIds.
                return new JsonResponse() { IsSuccess = true, Data = lst };
            }
            catch (Exception ex)
            {
                // Any failure in either query becomes an unsuccessful response carrying the
                // exception message, not a thrown exception.
                return new JsonResponse() { IsSuccess = false, Message = ex.Message, ErrorCode = Core.Enums.ErrorCodes.CatchError };
            }
        }

        public async Task<JsonResponse> StoreAssetVirtualAsync(List<AssetVirtualIOModel> model, CancellationToken cancellationToken)
        {
            // A null or empty list writes nothing and still reports success.
            if (model != null && model.Count > 0)
            {
                foreach (var item in model)
                {
                    // When the conversion returns null, only the device flag below is written for
                    // this item.
                    DeviceVirtual deviceVirtual = item.ToDeviceVirtual();
                    if (deviceVirtual != null)
                    {
                        // Every written record is stamped with local time and the current user
                        // name.
                        deviceVirtual.LastUpdate = DateTime.Now;
                        deviceVirtual.LastUpdateLogOnUser = _currentContextService.GetCurrentUserName();
                        await _deviceVirtualRepository.UpdateAsync(deviceVirtual, cancellationToken, saveNow: true);
                    }
                    // This runs for each item, even one without a virtual record, so sending
                    // IsVirtual false clears the flag on the device matching AssetID.
                    await _deviceRepository.UpdateAsync(x => (long)x.DeviceID == item.AssetID, i => new Device { IsVirtual = item.IsVirtual }, cancellationToken, true);
                }
            }
            // Exceptions from either update are not caught here, so they reach the caller instead
            // of a failed response.
            return new JsonResponse() { IsSuccess = true, };
        }
    }
}
