/*
 * Reads and stores user-defined info entries under api/UserDefInfos for authenticated callers.
 * Both actions delegate to the injected IUserDefInfosService and return its awaited result as a
 * 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services.Special;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special
{
	[Route("api/[controller]")]
	[ApiController]
	[Authorize]
	public class UserDefInfosController : ControllerBase
	{
		private readonly IUserDefInfosService _userdefinfosService;
		public UserDefInfosController(IUserDefInfosService userdefinfosService)
		{
			_userdefinfosService = userdefinfosService;
		}

		[HttpGet("GetByTableTypeAndID/{type}/{connectionID}")]
		public async Task<IActionResult> GetByTableTypeAndID([FromRoute] string type, string connectionID, CancellationToken cancellationToken)
		{
			// connectionID has no binding attribute, but its name appears in the route template,
			// so ApiController inference binds it from the route. Both values are parsed here, and
			// non-numeric input throws FormatException.
			return Ok(await _userdefinfosService.GetByTableTypeAndIDAsync(int.Parse(type), long.Parse(connectionID), cancellationToken));
		}

		[HttpPut("Store")]
		public async Task<IActionResult> Store([FromBody] List<UserDefInfosIOModel> lstUserDefInfosInfo, CancellationToken cancellationToken)
		{
			// The whole list from the body goes to the service in one call.
			return Ok(await _userdefinfosService.Store(lstUserDefInfosInfo, cancellationToken));
		}
	}
}
