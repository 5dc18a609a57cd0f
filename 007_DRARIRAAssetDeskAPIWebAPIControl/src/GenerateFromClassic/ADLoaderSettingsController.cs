/*
 * Forwards authenticated requests at api/ADLoaderSettings to the injected service and wraps each
 * awaited result in Ok, adding no validation or mapping of its own.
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
    public class ADLoaderSettingsController : ControllerBase
    {
        private readonly IADLoaderSettingsService _adloadersettingsService;
        public ADLoaderSettingsController(IADLoaderSettingsService adloadersettingsService)
        {
            _adloadersettingsService = adloadersettingsService;
        }

        /// <summary>
        /// With no query string, GetAsync receives pageIndex 0 and pageSize -1. A non-integer value
        /// such as pageSize=x fails binding and yields 400.
        /// </summary>
        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var res = await _adloadersettingsService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(res);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            var res = await _adloadersettingsService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(res);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ADLoaderSettingsIOModel model, CancellationToken cancellationToken)
        {
            // The body model is passed on as received, and what storing it means is decided in
            // StoreAsync.
            var res = await _adloadersettingsService.StoreAsync(model, cancellationToken);
            return Ok(res);
        }

        /// <summary>
        /// The route id binds as long here, unlike GET by id, so a segment like 12 reaches
        /// DeleteAsync as 12L.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var res = await _adloadersettingsService.DeleteAsync(id, cancellationToken);
            return Ok(res);
        }
    }
}
