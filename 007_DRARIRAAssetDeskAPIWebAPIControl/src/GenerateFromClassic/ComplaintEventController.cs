/*
 * Maps complaint event records onto api/ComplaintEvent for authenticated callers. The controller
 * holds only the injected IComplaintEventService. Each of its four actions calls one service
 * method with the route, query or body values plus the request's cancellation token, then returns
 * the result as 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DRARIRA.ActiveDirectory;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ComplaintEventController : ControllerBase
    {
        private readonly IComplaintEventService _complainteventService;

        public ComplaintEventController(IComplaintEventService complainteventService)
        {
            _complainteventService = complainteventService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var json = await _complainteventService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(json);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // A request aborted by the client cancels the token handed to the service, so work the
            // service ties to that token can stop early.
            var json = await _complainteventService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(json);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ComplaintEventIOModel model, CancellationToken cancellationToken)
        {
            var json = await _complainteventService.StoreAsync(model, cancellationToken);

            return Ok(json);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {

            // The delete result is returned as-is with 200 OK; whether a missing id is reported as
            // an error is left to DeleteAsync.
            var json = await _complainteventService.DeleteAsync(id, cancellationToken);

            return Ok(json);
        }

    }
}
