/*
 * Serves HW phys mem records at api/HWPhysMem through IHWPhysMemService, returning each service
 * result inside a 200 OK. It has the same shape as its sibling controllers, and its asset lookup
 * goes through GetListByAssetIdAsync.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;



namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class HWPhysMemController : ControllerBase
    {
        /// <summary>
        /// ASP.NET Core builds a new controller for each request, so this service reference lives
        /// for one request.
        /// </summary>
        private readonly IHWPhysMemService _hwphysmemService;
        public HWPhysMemController(IHWPhysMemService hwphysmemService)
        {
            _hwphysmemService = hwphysmemService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            return Ok(await _hwphysmemService.GetAsync(cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            return Ok(await _hwphysmemService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] HWPhysMemIOModel model, CancellationToken cancellationToken)
        {
            return Ok(await _hwphysmemService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            return Ok(await _hwphysmemService.DeleteAsync(id, cancellationToken));
        }

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            return Ok(await _hwphysmemService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken));
        }

    }
}
