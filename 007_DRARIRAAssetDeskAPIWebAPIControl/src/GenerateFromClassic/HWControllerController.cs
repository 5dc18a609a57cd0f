/*
 * Serves controller records under api/HWController and passes each request to
 * IHWControllerService. Each action awaits exactly one service call and returns its result with
 * Ok, so any error handling depends on what that service does. Endpoints cover a paged list,
 * single fetch, PUT store, delete, and a query by asset id.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// [controller] strips the Controller suffix once, so the prefix here is api/HWController.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class HWControllerController : ControllerBase
    {
        private readonly IHWControllerService _hwcontrollerService;
        public HWControllerController(
            IHWControllerService hwcontrollerService)
        {
            _hwcontrollerService = hwcontrollerService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _hwcontrollerService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // An id that is not numeric or overflows long causes long.Parse to throw, and the
            // exception escapes the action.
            var result = await _hwcontrollerService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }
        
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] HWControllerIOModel model, CancellationToken cancellationToken)
        {
            var result = await _hwcontrollerService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var result = await _hwcontrollerService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // A request to api/HWController/GetByAssetId/7 lands here because the literal segment
            // plus parameter forms a two-segment route, distinct from the single-segment {id}.
            var result = await _hwcontrollerService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken);
            return Ok(result);
        }
    }
}
