/*
 * Exposes api/SWLicensesToRules to authorized callers and forwards list, single-record, store and
 * delete requests to ISWLicensesToRulesService, answering each with 200 OK around its result.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{

	/// <summary>
	/// The [controller] route token drops the Controller suffix, which gives api/SWLicensesToRules,
	/// and [Authorize] covers every action below.
	/// </summary>
	[Route("api/[controller]")]
	[ApiController]
	[Authorize]
	public class SWLicensesToRulesController : ControllerBase
	{
		private readonly ISWLicensesToRulesService _swLicensesToRulesService;
		public SWLicensesToRulesController(ISWLicensesToRulesService swLicensesToRulesService) { _swLicensesToRulesService = swLicensesToRulesService; }

		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) =>
		Ok(await _swLicensesToRulesService.GetAsync(cancellationToken, pageIndex, pageSize));

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) =>
		Ok(await _swLicensesToRulesService.GetByIdAsync(long.Parse(id), cancellationToken));

		/// <summary>
		/// Under [ApiController] the body is bound from JSON, and an invalid model is answered with
		/// 400 before StoreAsync runs.
		/// </summary>
		[HttpPut]
		public async Task<IActionResult> Put([FromBody] SWLicensesToRulesIOModel model, CancellationToken cancellationToken) =>
		Ok(await _swLicensesToRulesService.StoreAsync(model, cancellationToken));

		/// <summary>
		/// Here id binds straight to long, so a non-numeric segment fails model binding and
		/// [ApiController] returns 400.
		/// </summary>
		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) =>
		Ok(await _swLicensesToRulesService.DeleteAsync(id, cancellationToken));
	}
}
