/*
 * Serves CPU records over HTTP by passing each request's arguments to the injected IHWCPUService
 * and wrapping whatever it returns in Ok, so the status and body depend on the service. Routes sit
 * under api/HWCPU: a paged list, fetch by id, store through PUT, delete by id, and a lookup by
 * asset id.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// The route and authorization attributes apply to every action, so each endpoint needs an
    /// authenticated caller and shares the api/HWCPU prefix.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class HWCPUController : ControllerBase
    {
        private readonly IHWCPUService _hwcpuService;
        public HWCPUController(
            IHWCPUService hwcpuService)
        {
            _hwcpuService = hwcpuService;
        }

        /// <summary>
        /// When the query omits them, pageIndex is 0 and pageSize is -1; both go to the service
        /// unchanged.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _hwcpuService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse throws FormatException for text such as "abc" and OverflowException for a
            // number past long's range, and that exception leaves the action.
            var result = await _hwcpuService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }
        
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] HWCPUIOModel model, CancellationToken cancellationToken)
        {
            var result = await _hwcpuService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var result = await _hwcpuService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            var result = await _hwcpuService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken);
            return Ok(result);
        }
    }
}
