/*
 * Publishes ServiceType operations at api/ServiceType by delegating to IServiceTypeService.
 * Besides the usual paged list, by-id read, store and delete, it offers two list queries that take
 * no paging values. Every action returns the service JsonResponse in a 200 result.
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
    public class ServiceTypeController : ControllerBase
    {
        private readonly IServiceTypeService _servicetypeService;

        public ServiceTypeController(IServiceTypeService servicetypeService)
        {
            _servicetypeService = servicetypeService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse result = await _servicetypeService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The string id is converted with long.Parse, so a non-numeric segment throws instead
            // of producing a binding error.
            JsonResponse result = await _servicetypeService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ServiceTypeIOModel model, CancellationToken cancellationToken)
        {
            JsonResponse result = await _servicetypeService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
	        JsonResponse result = await _servicetypeService.DeleteAsync(id, cancellationToken);
	        return Ok(result);
        }

        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
        {
	        // GET api/ServiceType/GetFullInfoList lands here rather than on Get(id) because
	        // attribute routing ranks a literal segment above a parameter segment. No paging
	        // values are sent to the service, only the cancellation token.
	        JsonResponse result = await _servicetypeService.GetFullInfoListAsync( cancellationToken);
	        return Ok(result);
        }

		[HttpGet("GetSelectList")]
		public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
		{
			// GetSelectList takes precedence over {id} in the same way. Like GetFullInfoList, it
			// forwards only the cancellation token and leaves the content and size of the list to
			// the service.
			JsonResponse result = await _servicetypeService.GetSelectListAsync(cancellationToken);
			return Ok(result);
		}
	}
}
