/*
 * Exposes api/SWNetworkingFilter as an authorized set of endpoints over
 * ISWNetworkingFilterService: a paged list, get by id, store and delete. Each returns the
 * service's awaited result inside 200 OK.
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
	public class SWNetworkingFilterController : ControllerBase
	{
		private readonly ISWNetworkingFilterService _swNetworkingFilterService;
		public SWNetworkingFilterController(ISWNetworkingFilterService swNetworkingFilterService) { _swNetworkingFilterService = swNetworkingFilterService; }

		/// <summary>
		/// A page index of 0 and a page size of -1 are sent when the query string leaves them out.
		/// </summary>
		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) =>
		Ok(await _swNetworkingFilterService.GetAsync(cancellationToken, pageIndex, pageSize));

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) =>
		Ok(await _swNetworkingFilterService.GetByIdAsync(long.Parse(id), cancellationToken));

		/// <summary>
		/// The body is read as SWNetworkingFilterIOModel, and [ApiController] answers a missing or
		/// invalid body with 400 before the service runs.
		/// </summary>
		[HttpPut]
		public async Task<IActionResult> Put([FromBody] SWNetworkingFilterIOModel model, CancellationToken cancellationToken) =>
		Ok(await _swNetworkingFilterService.StoreAsync(model, cancellationToken));

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) =>
		Ok(await _swNetworkingFilterService.DeleteAsync(id, cancellationToken));
	}
}
