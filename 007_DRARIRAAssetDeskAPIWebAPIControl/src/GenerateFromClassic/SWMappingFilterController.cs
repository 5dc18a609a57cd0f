/*
 * Handles api/SWMappingFilter requests from signed-in users by delegating list, get, store and
 * delete to ISWMappingFilterService. The controller adds no checks beyond binding and
 * authorization; it awaits the service and returns its value as 200 OK.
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
	public class SWMappingFilterController : ControllerBase
	{
		private readonly ISWMappingFilterService _swMappingFilterService;
		public SWMappingFilterController(ISWMappingFilterService swMappingFilterService) { _swMappingFilterService = swMappingFilterService; }

		/// <summary>
		/// Two GET actions share the base route: this one, with no segment, lists records, and the
		/// one below, with {id}, fetches one.
		/// </summary>
		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) =>
		Ok(await _swMappingFilterService.GetAsync(cancellationToken, pageIndex, pageSize));

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) =>
		Ok(await _swMappingFilterService.GetByIdAsync(long.Parse(id), cancellationToken));

		[HttpPut]
		public async Task<IActionResult> Put([FromBody] SWMappingFilterIOModel model, CancellationToken cancellationToken) =>
		Ok(await _swMappingFilterService.StoreAsync(model, cancellationToken));

		/// <summary>
		/// The service's return value is sent as the body, whatever it reports about the delete.
		/// </summary>
		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) =>
		Ok(await _swMappingFilterService.DeleteAsync(id, cancellationToken));
	}
}
