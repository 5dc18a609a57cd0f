/*
 * Serves api/SWBios by passing list, single-record, store and delete requests, plus a lookup by
 * asset, to ISWBiosService. Each JsonResponse is returned with status 200, so callers read the
 * outcome of the operation from the response body, not from the HTTP status.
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
    public class SWBiosController : ControllerBase
    {
        private readonly ISWBiosService _swbiosService;

        public SWBiosController(ISWBiosService swbiosService)
        {
            _swbiosService = swbiosService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse result = await _swbiosService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Route ids go through long.Parse: "7" yields 7, while "abc" throws FormatException
            // and a value past long.MaxValue throws OverflowException.
            JsonResponse result = await _swbiosService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] SWBiosIOModel model, CancellationToken cancellationToken)
        {
            JsonResponse result = await _swbiosService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
	        JsonResponse result = await _swbiosService.DeleteAsync(id, cancellationToken);
	        return Ok(result);
        }

        /// <summary>
        /// BIOS дээжийг AssetId-аар хайх.
        /// </summary>
        /// <param name="assetid">Asset-ийн ID.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Үйл ажиллагааны результат бүхий JSON хариу.</returns>
        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
	        // The literal GetByAssetId segment gives this route two segments, so it never collides
	        // with the one-segment {id} route. assetid is parsed with long.Parse the same way as
	        // id, but the lookup key is the asset, not the BIOS record's own id.
	        JsonResponse result = await _swbiosService.GetByAssetIdAsync(long.Parse(assetid), cancellationToken);
	        return Ok(result);
        }
    }
}
