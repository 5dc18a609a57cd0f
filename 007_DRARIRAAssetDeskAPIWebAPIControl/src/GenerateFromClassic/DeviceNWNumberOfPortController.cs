/*
 * Handles authenticated requests under api/DeviceNWNumberOfPort by passing each one to an injected
 * IDeviceNWNumberOfPortService: a paged list, one record by id, storing a model sent with PUT, and
 * deleting by id. Inputs come from the query string, the route or the JSON body. Each service call
 * is awaited with the request's cancellation token, and the resulting JsonResponse is wrapped in a
 * 200 OK as it is.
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
    /// Контроллер преобразователя WP_DEVICE_NETWORK в DeviceNWNumberOfPort
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class DeviceNWNumberOfPortController : ControllerBase
    {
        private readonly IDeviceNWNumberOfPortService _devicenwnumberofportService;

        /// <summary>
        /// The container supplies the service; the controller keeps no other state, so concurrent
        /// requests share nothing else through it.
        /// </summary>
        public DeviceNWNumberOfPortController(IDeviceNWNumberOfPortService devicenwnumberofportService)
        {
            _devicenwnumberofportService = devicenwnumberofportService;
        }

        /// <summary>
        /// Функция получения массива сущностей DeviceNWNumberOfPort 
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
            [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Omitting both query values yields pageIndex 0 and pageSize -1; no range check
            // happens here, so negative or very large values reach the service as sent.
            JsonResponse response = await _devicenwnumberofportService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        /// <summary>
        /// Функция получения экземпляра сущности DeviceNWNumberOfPort 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Parsing happens inside the action: GET api/DeviceNWNumberOfPort/7 passes 7, whereas
            // a non-numeric segment makes long.Parse throw FormatException rather than producing a
            // binding error.
            JsonResponse response = await _devicenwnumberofportService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция записи одной записи DeviceNWNumberOfPort 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DeviceNWNumberOfPortIOModel model,
        CancellationToken cancellationToken)
        {
            // The status is 200 whenever the service returns, whatever the JsonResponse holds;
            // exceptions from the service propagate out of the action.
            JsonResponse response = await _devicenwnumberofportService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция удаления сущности DeviceNWNumberOfPort
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The token is the request-abort token, so a client disconnect can cancel the delete
            // if the service observes it.
            JsonResponse response = await _devicenwnumberofportService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

    }
}
