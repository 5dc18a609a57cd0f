/*
 * Serves api/SWMapping by passing each request straight to ISWMappingService: a paged list, a
 * lookup by id, a store of a model and a delete by id. Each result goes back unchanged inside 200
 * OK.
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
	public class SWMappingController : ControllerBase
	{
		private readonly ISWMappingService _swMappingService;
		public SWMappingController(ISWMappingService swMappingService) { _swMappingService = swMappingService; }

		/// <summary>
		/// The framework fills cancellationToken from the request's abort signal and hands it on to
		/// the service.
		/// </summary>
		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) =>
		Ok(await _swMappingService.GetAsync(cancellationToken, pageIndex, pageSize));

		/// <summary>
		/// Unlike Delete, this overload takes id as a string and parses it itself with long.Parse.
		/// </summary>
		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) =>
		Ok(await _swMappingService.GetByIdAsync(long.Parse(id), cancellationToken));

		[HttpPut]
		public async Task<IActionResult> Put([FromBody] SWMappingIOModel model, CancellationToken cancellationToken) =>
		Ok(await _swMappingService.StoreAsync(model, cancellationToken));

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) =>
		Ok(await _swMappingService.DeleteAsync(id, cancellationToken));
	}
}
