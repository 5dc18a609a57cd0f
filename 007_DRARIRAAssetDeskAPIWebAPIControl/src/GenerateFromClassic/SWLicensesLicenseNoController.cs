/*
 * Maps HTTP calls under api/SWLicensesLicenseNo onto ISWLicensesLicenseNoService: a paged list,
 * one record by id, a store and a delete. Each call is awaited and returned as 200 OK with the
 * service result, and no state is kept between requests.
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
	public class SWLicensesLicenseNoController : ControllerBase
	{
		private readonly ISWLicensesLicenseNoService _swLicensesLicensenoService;
		public SWLicensesLicenseNoController(ISWLicensesLicenseNoService swLicensesLicensenoService) { _swLicensesLicensenoService = swLicensesLicensenoService; }

		/// <summary>
		/// When the query string leaves them out, the page index is 0 and the page size is -1, and
		/// both reach the service unchanged.
		/// </summary>
		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) =>
		Ok(await _swLicensesLicensenoService.GetAsync(cancellationToken, pageIndex, pageSize));

		/// <summary>
		/// The id arrives as a string and goes through long.Parse, so text that is not a whole
		/// number within range throws instead of binding.
		/// </summary>
		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) =>
		Ok(await _swLicensesLicensenoService.GetByIdAsync(long.Parse(id), cancellationToken));

		[HttpPut]
		public async Task<IActionResult> Put([FromBody] SWLicensesLicenseNoIOModel model, CancellationToken cancellationToken) =>
		Ok(await _swLicensesLicensenoService.StoreAsync(model, cancellationToken));

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) =>
		Ok(await _swLicensesLicensenoService.DeleteAsync(id, cancellationToken));
	}
}
