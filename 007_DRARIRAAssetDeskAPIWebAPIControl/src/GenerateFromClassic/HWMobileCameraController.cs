/*
 * Serves mobile-camera records under api/HWMobileCamera through IHWMobileCameraService, which
 * receives every request's arguments and whose awaited result is always wrapped in Ok. The
 * injected service is the only field, and no endpoint depends on another being called first. The
 * routes provide a paged list, a single record by id, a PUT store, delete by id, and a list keyed
 * by asset id.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// The route template resolves to api/HWMobileCamera, and [Authorize] turns away
    /// unauthenticated callers on every action.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class HWMobileCameraController : ControllerBase
    {
        private readonly IHWMobileCameraService _hwmobilecameraService;
        public HWMobileCameraController(
            IHWMobileCameraService hwmobilecameraService)
        {
            _hwmobilecameraService = hwmobilecameraService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _hwmobilecameraService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Manual parsing means "abc" throws FormatException inside the action instead of being
            // reported as a model-state error.
            var result = await _hwmobilecameraService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }
        
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] HWMobileCameraIOModel model, CancellationToken cancellationToken)
        {
            var result = await _hwmobilecameraService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var result = await _hwmobilecameraService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // A literal segment keeps this route apart from {id}; the asset id is parsed by hand
            // and the list comes back from the service.
            var result = await _hwmobilecameraService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken);
            return Ok(result);
        }
    }
}
