/*
 * Exposes HTTP endpoints under api/SNMPPRIVATE that each pass their input to ISNMPPRIVATEService
 * and wrap the returned JsonResponse in a 200 result. The controller keeps no state beyond the
 * injected service, so the actions can be called in any order.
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
    public class SNMPPRIVATEController : ControllerBase
    {
        private readonly ISNMPPRIVATEService _snmpprivateService;

        public SNMPPRIVATEController(ISNMPPRIVATEService snmpprivateService)
        {
            _snmpprivateService = snmpprivateService;
        }

        /// <summary>
        /// pageIndex and pageSize come from the query string and default to 0 and -1 when omitted.
        /// They are passed on unchanged, with no range check in this action.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse result = await _snmpprivateService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The route id is bound as a string and converted with long.Parse, so "42" becomes 42,
            // while a non-numeric value throws before the service is reached.
            JsonResponse result = await _snmpprivateService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] SNMPPRIVATEIOModel model, CancellationToken cancellationToken)
        {
            JsonResponse result = await _snmpprivateService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
	        JsonResponse result = await _snmpprivateService.DeleteAsync(id, cancellationToken);
	        return Ok(result);
        }
	}
}
