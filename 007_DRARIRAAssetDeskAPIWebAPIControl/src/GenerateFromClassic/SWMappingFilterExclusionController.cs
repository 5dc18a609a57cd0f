/*
 * Wires api/SWMappingFilterExclusion to ISWMappingFilterExclusionService so that authorized
 * clients can page through, read, store and delete records. Every action awaits one service call
 * and wraps its result in 200 OK.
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
	public class SWMappingFilterExclusionController : ControllerBase
	{
		private readonly ISWMappingFilterExclusionService _swMappingFilterExclusionService;
		public SWMappingFilterExclusionController(ISWMappingFilterExclusionService swMappingFilterExclusionService) { _swMappingFilterExclusionService = swMappingFilterExclusionService; }

		/// <summary>
		/// The page index and page size come from the query string, for example
		/// ?pageIndex=2&amp;pageSize=50, and without them the service gets 0 and -1.
		/// </summary>
		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) =>
		Ok(await _swMappingFilterExclusionService.GetAsync(cancellationToken, pageIndex, pageSize));

		/// <summary>
		/// long.Parse throws for an id such as abc or one beyond the range of long, so the service
		/// is not called.
		/// </summary>
		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) =>
		Ok(await _swMappingFilterExclusionService.GetByIdAsync(long.Parse(id), cancellationToken));

		[HttpPut]
		public async Task<IActionResult> Put([FromBody] SWMappingFilterExclusionIOModel model, CancellationToken cancellationToken) =>
		Ok(await _swMappingFilterExclusionService.StoreAsync(model, cancellationToken));

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) =>
		Ok(await _swMappingFilterExclusionService.DeleteAsync(id, cancellationToken));
	}
}
