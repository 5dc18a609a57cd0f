/*
 * Forwards authorized requests at api/DeviceInv to IDeviceInvService: paged GET, GET by id, PUT to
 * store and DELETE by id. Each action makes one awaited service call, passing the cancellation
 * token that ASP.NET Core signals when the client aborts. The result comes back wrapped in 200 OK.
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
    public class DeviceInvController : ControllerBase
    {
        private readonly IDeviceInvService _deviceinvService;

        public DeviceInvController(IDeviceInvService deviceinvService)
        {
            _deviceinvService = deviceinvService;
        }

		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
		{
			var jsonResult = await _deviceinvService.GetAsync(cancellationToken, pageIndex, pageSize);
			return Ok(jsonResult);
		}

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
		{
			// GET api/DeviceInv/7 reaches GetByIdAsync(7). A value past the Int64 range, such as
			// 9223372036854775808, throws OverflowException instead.
			var jsonResult = await _deviceinvService.GetByIdAsync(Int64.Parse(id), cancellationToken);
			return Ok(jsonResult);
		}

		[HttpPut]
		public async Task<IActionResult> Put([FromBody] DeviceInvIOModel model, CancellationToken cancellationToken)
		{
			// The deserialized body goes to StoreAsync unchanged, with no checks in the
			// controller.
			var jsonResult = await _deviceinvService.StoreAsync(model, cancellationToken);
			return Ok(jsonResult);
		}

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
		{
			var jsonResult = await _deviceinvService.DeleteAsync(id, cancellationToken);
			return Ok(jsonResult);
		}
    }
}
