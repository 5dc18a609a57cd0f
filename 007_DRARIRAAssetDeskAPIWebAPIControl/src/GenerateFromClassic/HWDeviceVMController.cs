/*
 * Serves device VM records under api/HWDeviceVM by delegating to IHWDeviceVMService and returning
 * every awaited result through Ok. The controller keeps no state beyond the injected service. Its
 * actions list with paging, fetch one by id, store a PUT body, delete by id, and list records by
 * asset id.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// Attribute routing gives the api/HWDeviceVM prefix, and [Authorize] requires authentication
    /// for every action below.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class HWDeviceVMController : ControllerBase
    {
        private readonly IHWDeviceVMService _hwdevicevmService;
        public HWDeviceVMController(
            IHWDeviceVMService hwdevicevmService)
        {
            _hwdevicevmService = hwdevicevmService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _hwdevicevmService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Parsing happens here rather than in binding, so "5" maps to 5 but "five" raises
            // FormatException from inside the action.
            var result = await _hwdevicevmService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }
        
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] HWDeviceVMIOModel model, CancellationToken cancellationToken)
        {
            var result = await _hwdevicevmService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var result = await _hwdevicevmService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // The asset id is parsed with long.Parse, so a bad value throws here instead of
            // producing a validation response.
            var result = await _hwdevicevmService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken);
            return Ok(result);
        }
    }
}
