/*
 * Serves authenticated endpoints under api/DeviceUsage and passes each request to an injected
 * IDeviceUsageService. It covers the paged list, a single record by id, PUT to store a model,
 * DELETE by id, and a select list. Every action awaits one service call with the request's
 * cancellation token and returns the resulting JsonResponse in a 200 OK, so call results are
 * carried in the body, not the status code.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// Контроллер преобразователя DEVICE_USAGE_TYPE в DeviceUsage
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class DeviceUsageController : ControllerBase
    {
        /// <summary>
        /// Held for the controller's lifetime and read by every action.
        /// </summary>
        private readonly IDeviceUsageService _deviceusageService;

        /// <summary>
        /// Dependency injection supplies the implementation registered for IDeviceUsageService.
        /// </summary>
        public DeviceUsageController(IDeviceUsageService deviceusageService)
        {
            _deviceusageService = deviceusageService;
        }

        /// <summary>
        /// Функция получения массива сущностей DeviceUsage 
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
            [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // pageIndex 0 and pageSize -1 are the values sent when the query string omits them;
            // anything else is passed through unchecked.
            JsonResponse response = await _deviceusageService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        /// <summary>
        /// Функция получения экземпляра сущности DeviceUsage 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // A request for "GetSelectList" isn't routed here because literal segments outrank
            // {id}; other text that isn't a number throws FormatException from long.Parse.
            JsonResponse response = await _deviceusageService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция записи одной записи DeviceUsage 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DeviceUsageIOModel model,
        CancellationToken cancellationToken)
        {
            // Model validation failures stop at [ApiController] with a 400; valid models go
            // straight to the service.
            JsonResponse response = await _deviceusageService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция удаления сущности DeviceUsage
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // A non-numeric id fails binding to long and gets a 400 before this line.
            JsonResponse response = await _deviceusageService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// The literal segment lets this route win over {id} for GET api/DeviceUsage/GetSelectList.
        /// </summary>
        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            // The request's abort token is the only input the service receives here.
            JsonResponse response = await _deviceusageService.GetSelectListAsync(cancellationToken);
            return Ok(response);
        }
    }
}
