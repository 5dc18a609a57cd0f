/*
 * Exposes authenticated CRUD-style endpoints under api/DeviceScanner, each delegating to one
 * method of an injected IDeviceScannerService. List and single-record reads use GET, storing uses
 * PUT with a JSON body, and removal uses DELETE with a numeric id. The request cancellation token
 * flows into every service call, and each response is the service's JsonResponse in a 200 OK.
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
    /// Контроллер преобразователя DEVICE в DeviceScanner
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class DeviceScannerController : ControllerBase
    {
        /// <summary>
        /// The only field; it is assigned in the constructor and read by all four actions.
        /// </summary>
        private readonly IDeviceScannerService _devicescannerService;

        public DeviceScannerController(IDeviceScannerService devicescannerService)
        {
            _devicescannerService = devicescannerService;
        }

        /// <summary>
        /// Функция получения массива сущностей DeviceScanner 
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
            [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // The paging pair is forwarded as given; leaving both out gives index 0 and size -1.
            JsonResponse response = await _devicescannerService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        /// <summary>
        /// Функция получения экземпляра сущности DeviceScanner 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // "15" becomes 15 and is passed on; text that isn't a whole number, or exceeds long's
            // range, throws from long.Parse before the service is called.
            JsonResponse response = await _devicescannerService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция записи одной записи DeviceScanner 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DeviceScannerIOModel model,
        CancellationToken cancellationToken)
        {
            // The service returns the JsonResponse for the stored model; this action doesn't
            // inspect it and always answers 200 when the call completes.
            JsonResponse response = await _devicescannerService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция удаления сущности DeviceScanner
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Binding the id as long lets [ApiController] turn a non-numeric segment into a 400
            // without reaching the service.
            JsonResponse response = await _devicescannerService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

    }
}
