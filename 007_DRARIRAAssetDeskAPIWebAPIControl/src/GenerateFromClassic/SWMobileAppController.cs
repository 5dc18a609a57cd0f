/*
 * Exposes api/SWMobileApp with list, get, store and delete actions, plus two lookups keyed by an
 * asset id. Every action forwards to ISWMobileAppService and wraps the awaited result in 200 OK.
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
	public class SWMobileAppController : ControllerBase
	{
		private readonly ISWMobileAppService _swMobileAppService;
		public SWMobileAppController(ISWMobileAppService swMobileAppService) { _swMobileAppService = swMobileAppService; }

		/// <summary>
		/// When the query omits them, the page index defaults to 0 and the page size to -1.
		/// </summary>
		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) =>
		Ok(await _swMobileAppService.GetAsync(cancellationToken, pageIndex, pageSize));

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) =>
		Ok(await _swMobileAppService.GetByIdAsync(long.Parse(id), cancellationToken));

		[HttpPut]
		public async Task<IActionResult> Put([FromBody] SWMobileAppIOModel model, CancellationToken cancellationToken) =>
		Ok(await _swMobileAppService.StoreAsync(model, cancellationToken));

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) =>
		Ok(await _swMobileAppService.DeleteAsync(id, cancellationToken));

		/// <summary>
		/// Fixed route segments keep these GETs apart from {id}. For example, GET
		/// api/SWMobileApp/GetByAssetId/42 parses 42 with long.Parse and calls
		/// GetListByAssetIdAsync.
		/// </summary>
		[HttpGet("GetByAssetId/{assetid}")]
		public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken) =>
		Ok(await _swMobileAppService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken));

		/// <summary>
		/// The asset id is parsed the same way as above, but the value goes to GetSWByAssetIdAsync,
		/// a separate service method.
		/// </summary>
		[HttpGet("GetSWByAssetId/{assetid}")]
		public async Task<IActionResult> GetSWByAssetId([FromRoute] string assetid, CancellationToken cancellationToken) =>
		Ok(await _swMobileAppService.GetSWByAssetIdAsync(long.Parse(assetid), cancellationToken));
	}
}
