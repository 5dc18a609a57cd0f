/*
 * Provides api/SWMappingJob endpoints that hand paging, lookup, store and delete straight to
 * ISWMappingJobService and return its output as 200 OK. Every endpoint requires an authenticated
 * caller.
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
	public class SWMappingJobController : ControllerBase
	{
		private readonly ISWMappingJobService _swMappingJobService;
		/// <summary>
		/// The constructor receives the service through dependency injection and keeps it for the
		/// life of this controller instance.
		/// </summary>
		public SWMappingJobController(ISWMappingJobService swMappingJobService) { _swMappingJobService = swMappingJobService; }

		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) =>
		Ok(await _swMappingJobService.GetAsync(cancellationToken, pageIndex, pageSize));

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) =>
		Ok(await _swMappingJobService.GetByIdAsync(long.Parse(id), cancellationToken));

		/// <summary>
		/// Storing is exposed only as PUT on the base route, and the body model is passed whole to
		/// StoreAsync.
		/// </summary>
		[HttpPut]
		public async Task<IActionResult> Put([FromBody] SWMappingJobIOModel model, CancellationToken cancellationToken) =>
		Ok(await _swMappingJobService.StoreAsync(model, cancellationToken));

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) =>
		Ok(await _swMappingJobService.DeleteAsync(id, cancellationToken));
	}
}
