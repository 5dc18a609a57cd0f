/*
 * Handles authenticated requests under api/DeviceVirtual through an injected
 * IDeviceVirtualService. It offers the paged list, single read, store and delete, plus a lookup by
 * asset id. Route and query values are converted and forwarded, each service call is awaited with
 * the request's cancellation token, and the returned JsonResponse is sent in a 200 OK.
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
    /// Контроллер преобразователя DEVICE_VIRTUAL в DeviceVirtual
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class DeviceVirtualController : ControllerBase
    {
        /// <summary>
        /// Assigned once in the constructor; the controller keeps no other state between requests.
        /// </summary>
        private readonly IDeviceVirtualService _devicevirtualService;

        /// <summary>
        /// The service comes from the dependency injection container configured for the
        /// application.
        /// </summary>
        public DeviceVirtualController(IDeviceVirtualService devicevirtualService)
        {
            _devicevirtualService = devicevirtualService;
        }

        /// <summary>
        /// Функция получения массива сущностей DeviceVirtual 
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
            [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Omitted query values reach the service as 0 and -1; the controller doesn't clamp or
            // validate them.
            JsonResponse response = await _devicevirtualService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        /// <summary>
        /// Функция получения экземпляра сущности DeviceVirtual 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // "9" is parsed to 9 and forwarded; a non-numeric or out-of-range id makes long.Parse
            // throw, and the service isn't called.
            JsonResponse response = await _devicevirtualService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция записи одной записи DeviceVirtual 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DeviceVirtualIOModel model,
        CancellationToken cancellationToken)
        {
            // [ApiController] answers an invalid body with a 400 before this call is made.
            JsonResponse response = await _devicevirtualService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция удаления сущности DeviceVirtual
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The id is bound as long, so binding rejects non-numeric text with a 400.
            JsonResponse response = await _devicevirtualService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Two segments keep this route apart from the one-segment {id} route, e.g. GET
        /// api/DeviceVirtual/GetByAssetId/5.
        /// </summary>
        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // Like the single-record Get, the asset id is parsed here, so "5" becomes 5 and
            // non-numeric text throws FormatException.
            JsonResponse response = await _devicevirtualService.GetByAssetIdAsync(long.Parse(assetid),
                cancellationToken);
            return Ok(response);
        }
    }
}
