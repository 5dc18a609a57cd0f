/*
 * Exposes ISWCatalogEmailNotificationService over HTTP at api/SWCatalogEmailNotification through
 * list, get, store and delete actions, each making one awaited service call. Every action requires
 * an authenticated user, and a completed call always answers 200 OK with the service's
 * JsonResponse.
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
    public class SWCatalogEmailNotificationController : ControllerBase
    {
        private readonly ISWCatalogEmailNotificationService _swcatalogemailnotificationService;

        public SWCatalogEmailNotificationController(ISWCatalogEmailNotificationService swcatalogemailnotificationService)
        {
            _swcatalogemailnotificationService = swcatalogemailnotificationService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse result = await _swcatalogemailnotificationService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id segment is taken as text and converted by long.Parse, so "15" becomes 15,
            // while a non-numeric value throws before the service call.
            JsonResponse result = await _swcatalogemailnotificationService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] SWCatalogEmailNotificationIOModel model, CancellationToken cancellationToken)
        {
            // The model is deserialized from the request body. ApiController returns 400
            // automatically when binding or validation fails, so StoreAsync runs only with a valid
            // model state.
            JsonResponse result = await _swcatalogemailnotificationService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
	        JsonResponse result = await _swcatalogemailnotificationService.DeleteAsync(id, cancellationToken);
	        return Ok(result);
        }
	}
}
