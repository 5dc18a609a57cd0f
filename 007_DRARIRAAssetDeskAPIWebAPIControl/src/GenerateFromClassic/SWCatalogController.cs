/*
 * Wraps ISWCatalogService in four authorized endpoints at api/SWCatalog: paged GET, GET by id, PUT
 * with a JSON model, and DELETE by id. Each action forwards the request's cancellation token, so
 * an aborted request can stop the service work.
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
    public class SWCatalogController : ControllerBase
    {
        private readonly ISWCatalogService _swcatalogService;

        public SWCatalogController(ISWCatalogService swcatalogService)
        {
            _swcatalogService = swcatalogService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // A query such as ?pageIndex=2&pageSize=25 arrives as 2 and 25. Missing values fall
            // back to 0 and -1.
            JsonResponse result = await _swcatalogService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            JsonResponse result = await _swcatalogService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] SWCatalogIOModel model, CancellationToken cancellationToken)
        {
            JsonResponse result = await _swcatalogService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
	        // The result is wrapped in Ok whatever it reports, so a delete the service marks as
	        // failed still returns HTTP 200 with the failure in the body.
	        JsonResponse result = await _swcatalogService.DeleteAsync(id, cancellationToken);
	        return Ok(result);
        }
	}
}
