/*
 * Serves api/ADManagerSchedulerSettings to authenticated callers. It delegates each list, fetch,
 * store and delete request to one awaited call on the injected service and returns that call's
 * result through Ok.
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
    public class ADManagerSchedulerSettingsController : ControllerBase
    {
        private readonly IADManagerSchedulerSettingsService _admanagerschedulersettingsService;
        /// <summary>
        /// ASP.NET Core resolves the service from the container when it builds this controller for
        /// a request.
        /// </summary>
        public ADManagerSchedulerSettingsController(IADManagerSchedulerSettingsService admanagerschedulersettingsService)
        {
            _admanagerschedulersettingsService = admanagerschedulersettingsService;
        }

        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // The token is the request-aborted signal, so if the client disconnects, the awaited
            // service call can observe cancellation.
            var res = await _admanagerschedulersettingsService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(res);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // GET by id parses text with long.Parse, while DELETE binds a long directly. The same
            // bad id therefore gives an exception here but a 400 there.
            var res = await _admanagerschedulersettingsService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(res);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ADManagerSchedulerSettingsIOModel model, CancellationToken cancellationToken)
        {
            var res = await _admanagerschedulersettingsService.StoreAsync(model, cancellationToken);
            return Ok(res);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var res = await _admanagerschedulersettingsService.DeleteAsync(id, cancellationToken);
            return Ok(res);
        }
    }
}
