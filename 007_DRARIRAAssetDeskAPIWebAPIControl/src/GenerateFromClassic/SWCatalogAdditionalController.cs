/*
 * Provides authenticated HTTP access to records handled by ISWCatalogAdditionalService: paged
 * listing, fetch by id, store from a JSON body, and delete by id. Each action awaits one service
 * call and returns its JsonResponse inside Ok, adding no logic of its own.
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
    public class SWCatalogAdditionalController : ControllerBase
    {
        private readonly ISWCatalogAdditionalService _swcatalogadditionalService;

        public SWCatalogAdditionalController(ISWCatalogAdditionalService swcatalogadditionalService)
        {
            _swcatalogadditionalService = swcatalogadditionalService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Calling GET api/SWCatalogAdditional with no query yields pageIndex 0 and pageSize
            // -1. How -1 is treated is decided by the service, not by this action.
            JsonResponse result = await _swcatalogadditionalService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            JsonResponse result = await _swcatalogadditionalService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] SWCatalogAdditionalIOModel model, CancellationToken cancellationToken)
        {
            // Put carries no id in the route, so the record StoreAsync works on is determined from
            // the model body alone.
            JsonResponse result = await _swcatalogadditionalService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
	        JsonResponse result = await _swcatalogadditionalService.DeleteAsync(id, cancellationToken);
	        return Ok(result);
        }
	}
}
