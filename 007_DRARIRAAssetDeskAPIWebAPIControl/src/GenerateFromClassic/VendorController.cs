/*
 * Exposes vendor records under api/Vendor. Besides paged listing, lookup by id, store and delete,
 * it has two parameterless list actions. Each action forwards to the injected IVendorService with
 * the request's cancellation token and wraps the awaited result in a 200 OK. The class-level
 * Authorize attribute requires an authenticated caller on every route.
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
	public class VendorController : ControllerBase
	{
		private readonly IVendorService _vendorService;
		public VendorController(IVendorService vendorService)
		{
			_vendorService = vendorService;
		}

		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
		{
			return Ok(await _vendorService.GetAsync(cancellationToken, pageIndex, pageSize));
		}

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
		{
			// long.Parse throws FormatException on a non-numeric id. Delete binds its id straight
			// to long instead.
			return Ok(await _vendorService.GetByIdAsync(long.Parse(id), cancellationToken));
		}

		[HttpPut]
		public async Task<IActionResult> Put([FromBody] VendorIOModel model, CancellationToken cancellationToken)
		{
			// The route carries no id, so the whole body goes to StoreAsync.
			return Ok(await _vendorService.StoreAsync(model, cancellationToken));
		}

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
		{
			return Ok(await _vendorService.DeleteAsync(id, cancellationToken));
		}

		/// <summary>
		/// GET api/Vendor/GetSelectList also fits the "{id}" template. ASP.NET Core routing ranks
		/// literal segments above parameters, so this action wins instead of the id lookup.
		/// </summary>
		[HttpGet("GetSelectList")]
		public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
		{
			return Ok(await _vendorService.GetSelectListAsync(cancellationToken));
		}

		[HttpGet("GetFullInfoList")]
		public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
		{
			return Ok(await _vendorService.GetFullInfoListAsync(cancellationToken));
		}
	}
}
