/*
 * Exposes VLAN records under api/VLAN, with the class-level Authorize attribute requiring an
 * authenticated caller on every action. Each action passes its arguments and the request's
 * cancellation token to the injected IVLANService, awaits the result and returns it in a 200 OK.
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
	public class VLANController : ControllerBase
	{
		private readonly IVLANService _vlanService;

		public VLANController(IVLANService vlanService)
		{
			_vlanService = vlanService;
		}

		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
		{
			return Ok(await _vlanService.GetAsync(cancellationToken, pageIndex, pageSize));
		}

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
		{
			// The id binds as a string and is parsed here, so a non-numeric value such as "abc"
			// throws FormatException inside the action instead of failing model binding.
			return Ok(await _vlanService.GetByIdAsync(long.Parse(id), cancellationToken));
		}

		[HttpPut]
		public async Task<IActionResult> Put([FromBody] VLANIOModel model, CancellationToken cancellationToken)
		{
			return Ok(await _vlanService.StoreAsync(model, cancellationToken));
		}

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
		{
			return Ok(await _vlanService.DeleteAsync(id, cancellationToken));
		}
	}
}
