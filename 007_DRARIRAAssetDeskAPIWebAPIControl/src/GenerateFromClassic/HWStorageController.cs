/*
 * Routes authenticated requests under api/HWStorage to IHWStorageService for paging, id lookup,
 * storing, deleting and listing by asset id. The controller holds no state beyond the injected
 * service and applies no checks of its own. Each action forwards its bound input and the request's
 * cancellation token, awaits the call and passes the result to Ok.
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
    public class HWStorageController : ControllerBase
    {
        private readonly IHWStorageService _hwstorageService;

        public HWStorageController(IHWStorageService hwstorageService)
        {
            _hwstorageService = hwstorageService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var response = await _hwstorageService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse turns "42" into 42, but non-numeric text throws FormatException and a
            // value beyond long's range throws OverflowException, before the service is called.
            var response = await _hwstorageService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] HWStorageIOModel model, CancellationToken cancellationToken)
        {
            var response = await _hwstorageService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var response = await _hwstorageService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// The two-segment template keeps GetByAssetId/7 from matching the one-segment {id} route,
        /// so 7 is sent to GetListByAssetIdAsync.
        /// </summary>
        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            var response = await _hwstorageService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken);
            return Ok(response);
        }
    }
}
