/*
 * Routes authenticated list, fetch, store and delete requests at api/ADLoaderLogFileSettings to
 * the injected service, and returns each awaited service result inside Ok without transforming it.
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
    public class ADLoaderLogFileSettingsController : ControllerBase
    {
        private readonly IADLoaderLogFileSettingsService _adloaderlogfilesettingsService;
        public ADLoaderLogFileSettingsController(IADLoaderLogFileSettingsService adloaderlogfilesettingsService)
        {
            _adloaderlogfilesettingsService = adloaderlogfilesettingsService;
        }

        /// <summary>
        /// ASP.NET Core binds the cancellation token to the request-aborted signal, so a client
        /// disconnect can cancel the service call.
        /// </summary>
        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var res = await _adloaderlogfilesettingsService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(res);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Unlike Delete, this action binds the id as a string, so a number beyond long's range
            // makes long.Parse throw OverflowException.
            var res = await _adloaderlogfilesettingsService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(res);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ADLoaderLogFileSettingsIOModel model, CancellationToken cancellationToken)
        {
            // ApiController binds the body as JSON and answers 400 automatically if the model
            // fails validation, before StoreAsync runs.
            var res = await _adloaderlogfilesettingsService.StoreAsync(model, cancellationToken);
            return Ok(res);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var res = await _adloaderlogfilesettingsService.DeleteAsync(id, cancellationToken);
            return Ok(res);
        }
    }
}
