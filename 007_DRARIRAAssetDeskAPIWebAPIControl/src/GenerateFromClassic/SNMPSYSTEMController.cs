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
    public class SNMPSYSTEMController : ControllerBase
    {
        private readonly ISNMPSYSTEMService _snmpsystemService;

        public SNMPSYSTEMController(ISNMPSYSTEMService snmpsystemService)
        {
            _snmpsystemService = snmpsystemService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // The cancellation token is bound to the request's abort signal, so a client
            // disconnect can cancel the service query.
            JsonResponse result = await _snmpsystemService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            JsonResponse result = await _snmpsystemService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// The JSON body binds to SNMPSYSTEMIOModel. Because of ApiController, a body that fails
        /// binding or validation gets an automatic 400 before StoreAsync runs.
        /// </summary>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] SNMPSYSTEMIOModel model, CancellationToken cancellationToken)
        {
            JsonResponse result = await _snmpsystemService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// Unlike the by-id GET, this route binds id directly as long, so model binding rejects a
        /// non-numeric id with a 400 instead of throwing.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
	        JsonResponse result = await _snmpsystemService.DeleteAsync(id, cancellationToken);
	        return Ok(result);
        }
	}
}
