/*
 * Serves controller-channel records under api/HWControllerChannel by delegating every request to
 * IHWControllerChannelService and returning its awaited result through Ok. Only the service field
 * is held, set once by dependency injection. The five endpoints list with paging, fetch by id,
 * store from a PUT body, delete by id, and list the records tied to an asset id.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// Every endpoint sits under api/HWControllerChannel and needs an authenticated user;
    /// unauthenticated requests never reach the service.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class HWControllerChannelController : ControllerBase
    {
        private readonly IHWControllerChannelService _hwcontrollerchannelService;
        public HWControllerChannelController(
            IHWControllerChannelService hwcontrollerchannelService)
        {
            _hwcontrollerchannelService = hwcontrollerchannelService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _hwcontrollerchannelService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // A route segment that is not a valid long makes long.Parse throw, and that exception
            // propagates, so no 400 comes from this action.
            var result = await _hwcontrollerchannelService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }
        
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] HWControllerChannelIOModel model, CancellationToken cancellationToken)
        {
            var result = await _hwcontrollerchannelService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var result = await _hwcontrollerchannelService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // The assetid segment is parsed the same way as id, and the service call is the only
            // source of the returned list.
            var result = await _hwcontrollerchannelService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken);
            return Ok(result);
        }
    }
}
