/*
 * Exposes DeviceNWConfig records at api/DeviceNWConfig to authorized callers and delegates every
 * request to IDeviceNWConfigService. Alongside the paged list, lookup by id, store and delete, it
 * can fetch by asset id. Both lookups receive their identifier as text and parse it to Int64
 * before the service call. Each result returns as 200 OK.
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
    public class DeviceNWConfigController : ControllerBase
    {
        private readonly IDeviceNWConfigService _devicenwconfigService;

        public DeviceNWConfigController(IDeviceNWConfigService devicenwconfigService)
        {
            _devicenwconfigService = devicenwconfigService;
        }

		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
		{
			var jsonResult = await _devicenwconfigService.GetAsync(cancellationToken, pageIndex, pageSize);
			return Ok(jsonResult);
		}

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
		{
			// GET api/DeviceNWConfig/3 becomes GetByIdAsync(3), and text that is not a whole
			// number throws FormatException.
			var jsonResult = await _devicenwconfigService.GetByIdAsync(Int64.Parse(id), cancellationToken);
			return Ok(jsonResult);
		}

		[HttpPut]
		public async Task<IActionResult> Put([FromBody] DeviceNWConfigIOModel model, CancellationToken cancellationToken)
		{
			var jsonResult = await _devicenwconfigService.StoreAsync(model, cancellationToken);
			return Ok(jsonResult);
		}

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
		{
			// Unlike the GET by id, this id is converted by model binding, so an invalid value
			// produces ApiController's automatic 400.
			var jsonResult = await _devicenwconfigService.DeleteAsync(id, cancellationToken);
			return Ok(jsonResult);
		}

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // The route has two segments while {id} has one, so the GET routes stay apart. GET
            // api/DeviceNWConfig/GetByAssetId/15 calls GetByAssetIdAsync(15).
            var jsonResult = await _devicenwconfigService.GetByAssetIdAsync(Int64.Parse(assetid), cancellationToken);
            return Ok(jsonResult);
        }
    }
}
