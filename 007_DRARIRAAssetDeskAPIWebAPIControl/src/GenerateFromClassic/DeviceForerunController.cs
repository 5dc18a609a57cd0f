/*
 * Provides authorized endpoints at api/DeviceForerun that forward to IDeviceForerunService and
 * return each result as 200 OK. GET reads a page or one record by id, PUT stores a posted model
 * and DELETE removes by id. The controller holds no state beyond the injected service and does no
 * validation of its own.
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
    public class DeviceForerunController : ControllerBase
    {
        private readonly IDeviceForerunService _deviceforerunService;

        public DeviceForerunController(IDeviceForerunService deviceforerunService)
        {
            _deviceforerunService = deviceforerunService;
        }

		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
		{
			var jsonResult = await _deviceforerunService.GetAsync(cancellationToken, pageIndex, pageSize);
			return Ok(jsonResult);
		}

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
		{
			// Delete lets model binding convert its id, but this action parses it itself. A bad id
			// here therefore throws FormatException instead of getting ApiController's automatic
			// 400.
			var jsonResult = await _deviceforerunService.GetByIdAsync(Int64.Parse(id), cancellationToken);
			return Ok(jsonResult);
		}

		[HttpPut]
		public async Task<IActionResult> Put([FromBody] DeviceForerunIOModel model, CancellationToken cancellationToken)
		{
			var jsonResult = await _deviceforerunService.StoreAsync(model, cancellationToken);
			return Ok(jsonResult);
		}

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
		{
			var jsonResult = await _deviceforerunService.DeleteAsync(id, cancellationToken);
			return Ok(jsonResult);
		}
    }
}
