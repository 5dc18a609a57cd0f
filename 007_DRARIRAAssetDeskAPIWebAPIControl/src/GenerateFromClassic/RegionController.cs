/*
 * Exposes Region records at api/Region with list, by-id, store and delete actions. Each action
 * awaits one IRegionService call and returns its JsonResponse in 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class RegionController : ControllerBase
    {

        private readonly IRegionService _regionService;

        public RegionController(IRegionService regionService)
        {

            _regionService = regionService;
        }

        /// <summary>
        /// Query values bind by name, so ?pageSize=20&amp;pageIndex=1 works in either order, and
        /// the token's position in the signature does not matter.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse record = await _regionService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(record);
        }

        [HttpGet("{id}")]

        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {

            // A non-numeric id makes long.Parse throw, and this action does not handle the
            // exception.
            JsonResponse record = await _regionService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(record);
        }

        /// <summary>
        /// There is no POST action, so every store for regions comes through this PUT.
        /// </summary>
        [HttpPut]

        public async Task<IActionResult> Put([FromBody] RegionIOModel model, CancellationToken cancellationToken)
        {
            JsonResponse record = await _regionService.StoreAsync(model, cancellationToken);
            return Ok(record);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The route id binds directly to long, so a malformed id never reaches the service.
            JsonResponse record = await _regionService.DeleteAsync(id, cancellationToken);
            return Ok(record);
        }
    }
}
