/*
 * Serves logical-disk records under api/HWLogicalDisk and forwards every request to
 * IHWLogicalDiskService. Each action makes one awaited service call and returns its result through
 * Ok, so what the caller receives is decided entirely by the service. The supported operations are
 * a paged list, fetch by id, PUT store, delete by id, and listing by asset id.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// All actions share the api/HWLogicalDisk prefix and require authentication through
    /// [Authorize].
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class HWLogicalDiskController : ControllerBase
    {
        private readonly IHWLogicalDiskService _hwlogicaldiskService;
        public HWLogicalDiskController(
            IHWLogicalDiskService hwlogicaldiskService)
        {
            _hwlogicaldiskService = hwlogicaldiskService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _hwlogicaldiskService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id parameter is a string parsed with long.Parse, so a value like "1.5" throws
            // FormatException rather than producing a 400.
            var result = await _hwlogicaldiskService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }
        
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] HWLogicalDiskIOModel model, CancellationToken cancellationToken)
        {
            var result = await _hwlogicaldiskService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var result = await _hwlogicaldiskService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // The asset id text is converted with long.Parse, which throws on empty or non-numeric
            // input; the result is returned as-is.
            var result = await _hwlogicaldiskService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken);
            return Ok(result);
        }
    }
}
