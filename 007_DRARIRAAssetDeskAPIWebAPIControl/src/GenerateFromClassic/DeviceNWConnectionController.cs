/*
 * Serves authenticated HTTP endpoints under api/DeviceNWConnection and hands each request to an
 * injected IDeviceNWConnectionService: a paged list, one record by id, storing a record with PUT,
 * and deleting by id. Each action binds its inputs and awaits one service call with the request's
 * cancellation token. It returns the service's JsonResponse inside a 200 OK without inspecting it.
 * The service reference is the only state, and no action needs another to have run first.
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
    /// Контроллер преобразователя WP_DEVICE_NETWORK в DeviceNWConnection
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class DeviceNWConnectionController : ControllerBase
    {
        /// <summary>
        /// Set once by dependency injection and shared by every action of this controller instance.
        /// </summary>
        private readonly IDeviceNWConnectionService _devicenwconnectionService;

        public DeviceNWConnectionController(IDeviceNWConnectionService devicenwconnectionService)
        {
            _devicenwconnectionService = devicenwconnectionService;
        }

        /// <summary>
        /// Функция получения массива сущностей DeviceNWConnection 
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
            [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Both paging values are forwarded unchanged; a request without query values sends 0
            // and -1, and how -1 is read is up to the service.
            JsonResponse response = await _devicenwconnectionService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        /// <summary>
        /// Функция получения экземпляра сущности DeviceNWConnection 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id arrives as text, so long.Parse converts it here: "42" becomes 42, while "abc"
            // throws FormatException and a value beyond long's range throws OverflowException,
            // both before the service is called.
            JsonResponse response = await _devicenwconnectionService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция записи одной записи DeviceNWConnection 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DeviceNWConnectionIOModel model,
        CancellationToken cancellationToken)
        {
            // Because of [ApiController], a body that fails model validation is answered with 400
            // before this line runs.
            JsonResponse response = await _devicenwconnectionService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция удаления сущности DeviceNWConnection
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Here the id is bound straight to long, so a non-numeric segment is a model-binding
            // error that [ApiController] answers with 400, not a parse exception.
            JsonResponse response = await _devicenwconnectionService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

    }
}
