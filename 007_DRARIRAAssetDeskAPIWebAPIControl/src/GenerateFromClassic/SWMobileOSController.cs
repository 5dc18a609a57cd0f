/*
 * Routes api/SWMobileOS to ISWMobileOSService for a paged list, a lookup by id, a store, a delete
 * and a lookup by asset id. Each action is a single awaited service call returned as 200 OK,
 * behind [Authorize].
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
	public class SWMobileOSController : ControllerBase
	{
		private readonly ISWMobileOSService _swMobileOSService;
		public SWMobileOSController(ISWMobileOSService swMobileOSService) { _swMobileOSService = swMobileOSService; }

		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) =>
		Ok(await _swMobileOSService.GetAsync(cancellationToken, pageIndex, pageSize));

		/// <summary>
		/// Non-numeric text in {id} reaches long.Parse and throws, whereas Delete's long parameter
		/// is checked by model binding.
		/// </summary>
		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) =>
		Ok(await _swMobileOSService.GetByIdAsync(long.Parse(id), cancellationToken));

		[HttpPut]
		public async Task<IActionResult> Put([FromBody] SWMobileOSIOModel model, CancellationToken cancellationToken) =>
		Ok(await _swMobileOSService.StoreAsync(model, cancellationToken));

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) =>
		Ok(await _swMobileOSService.DeleteAsync(id, cancellationToken));

		/// <summary>
		/// The two segments after the base route keep this apart from the {id} action. For example,
		/// GET api/SWMobileOS/GetByAssetId/7 passes 7 to GetByAssetIdAsync.
		/// </summary>
		[HttpGet("GetByAssetId/{assetid}")]
		public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken) =>
		Ok(await _swMobileOSService.GetByAssetIdAsync(long.Parse(assetid), cancellationToken));           
	}
}
