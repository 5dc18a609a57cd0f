/*
 * Serves device groups at api/DeviceGroup to authorized callers, passes every request to
 * IDeviceGroupService and returns the service's result as 200 OK. Besides paged reads, fetch by
 * id, store and delete, it offers two unpaged lookups: a full information list and a select list.
 * Each lookup is a single service call that takes only the cancellation token.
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
    public class DeviceGroupController : ControllerBase
    {
        private readonly IDeviceGroupService _devicegroupService;

        public DeviceGroupController(IDeviceGroupService devicegroupService)
        {
            _devicegroupService = devicegroupService;
        }

		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
		{
			// Missing pageIndex and pageSize reach the service as 0 and -1.
			var jsonResult = await _devicegroupService.GetAsync(cancellationToken, pageIndex, pageSize);
			return Ok(jsonResult);
		}

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
		{
			// GET api/DeviceGroup/5 parses "5" into 5 for GetByIdAsync, and non-numeric text
			// throws FormatException.
			var jsonResult = await _devicegroupService.GetByIdAsync(Int64.Parse(id), cancellationToken);
			return Ok(jsonResult);
		}

		[HttpPut]
		public async Task<IActionResult> Put([FromBody] DeviceGroupIOModel model, CancellationToken cancellationToken)
		{
			var jsonResult = await _devicegroupService.StoreAsync(model, cancellationToken);
			return Ok(jsonResult);
		}

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
		{
			// The id is bound as Int64 by model binding, so ApiController rejects a non-numeric
			// route value with 400 before this line runs.
			var jsonResult = await _devicegroupService.DeleteAsync(id, cancellationToken);
			return Ok(jsonResult);
		}

		[HttpGet("GetFullInfoList")]
		public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
		{
			// Takes no paging parameters, so whatever size the service returns is sent back whole.
			var jsonResult = await _devicegroupService.GetFullInfoListAsync(cancellationToken);
			return Ok(jsonResult);
		}

		[HttpGet("GetSelectList")]
		public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
		{
			var jsonResult = await _devicegroupService.GetSelectListAsync(cancellationToken);
			return Ok(jsonResult);
		}
    }
}
