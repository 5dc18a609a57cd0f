/*
 * Builds the flat row list behind an asset's IDE/SCSI/ports tree from its hardware controllers,
 * controller channels and storage devices. All three sets are loaded into memory for the asset and
 * then joined in code by ID. Storage rows come first, each linked to its channel and, through that
 * channel or its own controller ID, to a controller. Channels and then controllers that no earlier
 * row names are appended after. Failures come back as an unsuccessful JsonResponse, not as an
 * exception.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public class HWIdeScsiPortDetailService : IHWIdeScsiPortDetailService, IScopedDependency
    {
        private readonly IRepository<HWController> _hwControllerRepository;
        private readonly IRepository<HWControllerChannel> _hwControllerChannelRepository;
        private readonly IRepository<HWStorage> _hwStorageRepository;

        public HWIdeScsiPortDetailService(IRepository<HWController> hwControllerRepository,
                                         IRepository<HWControllerChannel> hwControllerChannelRepository,
                                         IRepository<HWStorage> hwStorageRepository)
        {
            _hwControllerRepository = hwControllerRepository;
            _hwControllerChannelRepository = hwControllerChannelRepository;
            _hwStorageRepository = hwStorageRepository;
        }

        /// <summary>
        /// One row per storage device (with its channel and controller), then one per channel and per controller that
        /// holds none, as the IDE/SCSI/ports tree groups them. Rows off any controller keep InterfaceType null, so the
        /// tree groups them by category (COM, LPT, ports). Floppy and tape drives are the drive tab's.
        /// </summary>
        public async Task<JsonResponse> GetByAssetIdAsync(Int64 assetid, CancellationToken cancellationToken)
        {
            try
            {
                var controllers = await _hwControllerRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync(cancellationToken);
                var channels = await _hwControllerChannelRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync(cancellationToken);
                var storages = await _hwStorageRepository.GetAsync(x => x.DeviceID == assetid && x.Category != "FLOPPY" && x.Category != "TAPEDRIVE", cancellationToken).ToListAsync(cancellationToken);
                var rows = new List<HWIdeScsiPortIOModel>();
                // Local helper that appends one row; any of the three parts may be null, and
                // InterfaceType comes from the controller when there is one, else from the
                // channel.
                void Add(HWController controller, HWControllerChannel channel, HWStorage storage) => rows.Add(new HWIdeScsiPortIOModel
                {
                    AssetID = assetid,
                    ControllerID = controller?.HWControllerID,
                    ControllerName = controller?.ControllerName,
                    ControllerChannelID = channel?.HWControllerChannelID,
                    ChannelName = channel?.ChannelName,
                    StorageID = storage?.HWStorageID,
                    Category = storage?.Category,
                    Model = storage?.Model,
                    InterfaceType = controller?.InterfaceType ?? channel?.InterfaceType,
                });
                foreach (var storage in storages)
                {
                    var channel = channels.FirstOrDefault(x => x.HWControllerChannelID == storage.HWControllerChannelID);
                    // The controller comes from the matched channel's HWControllerID; only when no
                    // channel matches does the storage's own ControllerID apply. For example, a
                    // storage on channel 5, with channel 5 under controller 2, shows controller 2
                    // whatever its own ControllerID holds.
                    Add(controllers.FirstOrDefault(x => x.HWControllerID == (channel?.HWControllerID ?? storage.ControllerID)), channel, storage);
                }
                // This runs after the storage loop, so a channel already shown with a device is
                // skipped; the check scans every row added so far.
                foreach (var channel in channels.Where(x => !rows.Any(r => r.ControllerChannelID == x.HWControllerChannelID)))
                    Add(controllers.FirstOrDefault(x => x.HWControllerID == channel.HWControllerID), channel, null);
                // A controller counts as shown if any storage or channel row named it, so only
                // controllers with nothing under them get a row of their own.
                foreach (var controller in controllers.Where(x => !rows.Any(r => r.ControllerID == x.HWControllerID)))
                    Add(controller, null, null);
                return new JsonResponse { IsSuccess = true, Data = rows };
            }
            catch (Exception ex)
            {
                // Cancellation lands here too, as a failed response carrying the exception's
                // message.
                return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.SYSTEM_ERROR, Message = ex.Message };
            }
        }
    }
}
