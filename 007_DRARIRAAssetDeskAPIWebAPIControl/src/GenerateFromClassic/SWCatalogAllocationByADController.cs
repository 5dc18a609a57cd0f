/*
 * Routes requests on api/SWCatalogAllocationByAD to ISWCatalogAllocationByADService, making one
 * service call per action, and answers each with the returned JsonResponse under status 200.
 * ASP.NET Core creates a controller instance per request, and that instance's four actions share
 * one injected service.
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
    public class SWCatalogAllocationByADController : ControllerBase
    {
        /// <summary>
        /// Assigned once in the constructor through dependency injection. The service's lifetime is
        /// set by the container registration, not by this class.
        /// </summary>
        private readonly ISWCatalogAllocationByADService _swcatalogallocationbyadService;

        public SWCatalogAllocationByADController(ISWCatalogAllocationByADService swcatalogallocationbyadService)
        {
            _swcatalogallocationbyadService = swcatalogallocationbyadService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse result = await _swcatalogallocationbyadService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Here a string id is parsed with long.Parse, whereas Delete binds a long directly. A
            // bad id therefore throws in this action but yields a 400 in Delete.
            JsonResponse result = await _swcatalogallocationbyadService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] SWCatalogAllocationByADIOModel model, CancellationToken cancellationToken)
        {
            JsonResponse result = await _swcatalogallocationbyadService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
	        JsonResponse result = await _swcatalogallocationbyadService.DeleteAsync(id, cancellationToken);
	        return Ok(result);
        }
	}
}
