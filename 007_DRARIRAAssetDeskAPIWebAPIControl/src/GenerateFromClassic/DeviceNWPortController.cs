/*
 * Maps authenticated requests under api/DeviceNWPort onto an injected IDeviceNWPortService. GET
 * without a segment lists records page by page, GET with an id returns one, PUT stores the body
 * model, and DELETE removes by id. Each action makes exactly one awaited service call and wraps
 * the returned JsonResponse in a 200 OK.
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
    /// Контроллер преобразователя WP_DEVICE_NETWORK в DeviceNWPort
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class DeviceNWPortController : ControllerBase
    {
        /// <summary>
        /// Readonly, so the service instance chosen at construction serves the controller's whole
        /// lifetime.
        /// </summary>
        private readonly IDeviceNWPortService _devicenwportService;

        public DeviceNWPortController(IDeviceNWPortService devicenwportService)
        {
            _devicenwportService = devicenwportService;
        }

        /// <summary>
        /// Функция получения массива сущностей DeviceNWPort 
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
            [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // GET api/DeviceNWPort?pageIndex=2&pageSize=10 passes 2 and 10; with no query values
            // the defaults 0 and -1 are passed.
            JsonResponse response = await _devicenwportService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        /// <summary>
        /// Функция получения экземпляра сущности DeviceNWPort 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Because the route value is a string, a value such as "x1" fails only at long.Parse,
            // with a FormatException, and the service is never reached.
            JsonResponse response = await _devicenwportService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция записи одной записи DeviceNWPort 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DeviceNWPortIOModel model,
        CancellationToken cancellationToken)
        {
            // Validation of the bound model is done by [ApiController] before the action runs; the
            // controller adds no checks of its own.
            JsonResponse response = await _devicenwportService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция удаления сущности DeviceNWPort
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The long route parameter means an id like "abc" is rejected during binding with a
            // 400, before this call.
            JsonResponse response = await _devicenwportService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

    }
}
