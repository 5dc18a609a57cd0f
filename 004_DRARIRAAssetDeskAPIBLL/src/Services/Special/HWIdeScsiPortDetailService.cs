using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    /// <summary>
    /// Holds one repository each for controllers, controller channels and storage devices; all
    /// three are supplied through the constructor and kept for the life of this instance.
    /// </summary>
    public class HWIdeScsiPortDetailService : IHWIdeScsiPortDetailService, IScopedDependency
    {
        private readonly IRepository<HWController> _hwControllerRepository;
        private readonly IRepository<HWControllerChannel> _hwControllerChannelRepository;
        private readonly IRepository<HWStorage> _hwStorageRepository;

        /// <summary>
        /// Arguments are stored as given with no null check, so a missing repository would only
        /// fail on first use.
        /// </summary>
        public HWIdeScsiPortDetailService(IRepository<HWController> hwControllerRepository,
                                         IRepository<HWControllerChannel> hwControllerChannelRepository,
                                         IRepository<HWStorage> hwStorageRepository)
        {
            _hwControllerRepository = hwControllerRepository;
            _hwControllerChannelRepository = hwControllerChannelRepository;
            _hwStorageRepository = hwStorageRepository;
        }

        public async Task<JsonResponse> GetByAssetIdAsync(Int64 assetid, CancellationToken cancellationToken)
        {


            return new JsonResponse();
        }
    }
}
