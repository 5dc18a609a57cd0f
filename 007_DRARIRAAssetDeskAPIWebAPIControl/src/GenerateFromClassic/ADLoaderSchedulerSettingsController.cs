/*
 * Serves api/ADLoaderSchedulerSettings to authenticated callers and turns each HTTP verb into one
 * awaited service call: GET for a page or a single record, PUT to store a body model, DELETE by
 * numeric id. Responses carry whatever the service returns.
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
    public class ADLoaderSchedulerSettingsController : ControllerBase
    {
        private readonly IADLoaderSchedulerSettingsService _adloaderschedulersettingsService;
        /// <summary>
        /// ASP.NET Core creates controllers per request, so this injected service reference lives
        /// only for the current request.
        /// </summary>
        public ADLoaderSchedulerSettingsController(IADLoaderSchedulerSettingsService adloaderschedulersettingsService)
        {
            _adloaderschedulersettingsService = adloaderschedulersettingsService;
        }

        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var res = await _adloaderschedulersettingsService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(res);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Both GET actions are named Get, and the {id} segment tells them apart. The parsed
            // long becomes GetByIdAsync's key.
            var res = await _adloaderschedulersettingsService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(res);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ADLoaderSchedulerSettingsIOModel model, CancellationToken cancellationToken)
        {
            var res = await _adloaderschedulersettingsService.StoreAsync(model, cancellationToken);
            return Ok(res);
        }

        /// <summary>
        /// Here the id binds straight to long, so a non-numeric segment fails model binding and
        /// ApiController returns 400 before the service is called.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var res = await _adloaderschedulersettingsService.DeleteAsync(id, cancellationToken);
            return Ok(res);
        }
    }
}
