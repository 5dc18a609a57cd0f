/*
 * Exposes device records at api/Device to authorized callers and hands each request straight to
 * the injected IDeviceService. Each action awaits one service call with the request's cancellation
 * token and wraps whatever comes back in 200 OK. Error mapping, paging rules and storage are left
 * to the service. The two store endpoints share StoreAsync and differ only in the boolean they
 * pass.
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
    public class DeviceController : ControllerBase
    {
        private readonly IDeviceService _deviceService;

        public DeviceController(IDeviceService deviceService, ILogGroupService logGroupService)
        {
            _deviceService = deviceService;
        }

        /// <summary>
        /// When the query string omits them, pageIndex arrives as 0 and pageSize as -1, and both
        /// are passed on unchanged for the service to interpret.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var jsonResult = await _deviceService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(jsonResult);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The route id is bound as a string and parsed here, so GET api/Device/42 calls
            // GetByIdAsync(42). A value such as abc makes Int64.Parse throw FormatException before
            // the service runs.
            var jsonResult = await _deviceService.GetByIdAsync(Int64.Parse(id), cancellationToken);
            return Ok(jsonResult);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DeviceIOModel model, CancellationToken cancellationToken)
        {
            // Passes false for the flag. StoreAndAddTreeNotAssigned below sends the same kind of
            // model with true.
            var jsonResult = await _deviceService.StoreAsync(model, false, cancellationToken);
            return Ok(jsonResult);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
        {
            var jsonResult = await _deviceService.DeleteAsync(id, cancellationToken);
            return Ok(jsonResult);
        }

        [HttpPut("StoreAndAddTreeNotAssigned")]
        public async Task<IActionResult> StoreAndAddTreeNotAssigned([FromBody] DeviceIOModel model, CancellationToken cancellationToken)
        {
            var jsonResult = await _deviceService.StoreAsync(model, true, cancellationToken);
            return Ok(jsonResult);
        }

        [HttpPost("AddNewDevice")]
        public async Task<IActionResult> AddNewDevice([FromBody] List<NewDeviceDialogDataModel> lstModel, CancellationToken cancellationToken)
        {
            // The whole posted list goes to the service in one call, and an empty JSON array
            // arrives as an empty list.
            var jsonResult = await _deviceService.AddNewDevice(lstModel, cancellationToken);
            return Ok(jsonResult);
        }

        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            var jsonResult = await _deviceService.GetDeviceListAsync(cancellationToken);
            return Ok(jsonResult);
        }
    }
}
