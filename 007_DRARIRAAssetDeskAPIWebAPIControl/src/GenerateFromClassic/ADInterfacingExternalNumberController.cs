/*
 * Exposes stored records through HTTP endpoints under api/ADInterfacingExternalNumber, and every
 * action needs an authenticated caller. Each action awaits exactly one call on the injected
 * service and returns its result through Ok, so any filtering, saving or deleting rules live in
 * the service, not here.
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
    public class ADInterfacingExternalNumberController : ControllerBase
    {
        private readonly IADInterfacingExternalNumberService _adinterfacingexternalnumberService;
        public ADInterfacingExternalNumberController(IADInterfacingExternalNumberService adinterfacingexternalnumberService)
        {
            _adinterfacingexternalnumberService = adinterfacingexternalnumberService;
        }

        /// <summary>
        /// Missing query values default to pageIndex 0 and pageSize -1 and reach GetAsync
        /// unchanged. The token goes first in that call to match the service's signature.
        /// </summary>
        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var res = await _adinterfacingexternalnumberService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(res);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id arrives as text and long.Parse converts it, so a value like abc throws
            // FormatException instead of being rejected by model binding.
            var res = await _adinterfacingexternalnumberService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(res);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ADInterfacingExternalNumberIOModel model, CancellationToken cancellationToken)
        {
            var res = await _adinterfacingexternalnumberService.StoreAsync(model, cancellationToken);
            return Ok(res);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var res = await _adinterfacingexternalnumberService.DeleteAsync(id, cancellationToken);
            return Ok(res);
        }
    }
}
