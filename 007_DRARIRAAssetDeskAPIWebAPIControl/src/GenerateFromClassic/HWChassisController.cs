/*
 * Serves chassis records over HTTP under api/HWChassis and forwards each call to IHWChassisService
 * without checking anything itself. Each action awaits one service method and wraps its result in
 * Ok. The actions cover a paged list, fetch by id, PUT store, delete, and a lookup by asset id.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// These attributes put every action under api/HWChassis and deny callers who are not
    /// authenticated.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class HWChassisController : ControllerBase
    {
        private readonly IHWChassisService _hwchassisService;
        public HWChassisController(
            IHWChassisService hwchassisService)
        {
            _hwchassisService = hwchassisService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _hwchassisService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id is parsed by hand, so "12" works but "x12" throws FormatException out of the
            // action.
            var result = await _hwchassisService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }
        
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] HWChassisIOModel model, CancellationToken cancellationToken)
        {
            var result = await _hwchassisService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var result = await _hwchassisService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // Calls GetByAssetIdAsync, not the GetListByAssetIdAsync used by the other controllers
            // in this set; the parsed asset id must fit in a long.
            var result = await _hwchassisService.GetByAssetIdAsync(long.Parse(assetid), cancellationToken);
            return Ok(result);
        }
    }
}
