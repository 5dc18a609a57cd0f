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
    /// Контроллер преобразователя если есть идентификатор то записывается в dev_id_history объекта DEVICE_USAGE_TYPE WP_DEVICE_NETWORK
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class DevIDHistoryController : ControllerBase
    {
        /// <summary>
        /// Every action forwards to the history service and wraps its JsonResponse in 200 OK.
        /// </summary>
        private readonly IDevIDHistoryService _devidhistoryService;

        public DevIDHistoryController(IDevIDHistoryService devidhistoryService)
        {
            _devidhistoryService = devidhistoryService;
        }

        /// <summary>
        /// Функция получения массива сущностей DevIDHistory 
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
            [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // pageIndex and pageSize reach the service unchecked. When pageSize is omitted, it is
            // -1.
            JsonResponse response = await _devidhistoryService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            // HTTP 200 is returned regardless of the result, so callers must check the body.
            return Ok(response);
        }

        /// <summary>
        /// Функция получения экземпляра сущности DevIDHistory 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse converts the route string and throws for non-numeric or out-of-range ids.
            JsonResponse response = await _devidhistoryService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция записи одной записи DevIDHistory 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DevIDHistoryIOModel model,
        CancellationToken cancellationToken)
        {
            // A null or invalid body is answered with 400 by [ApiController] before the service
            // runs.
            JsonResponse response = await _devidhistoryService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция удаления сущности DevIDHistory
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The id is bound as long, so bad values fail as 400 during binding.
            JsonResponse response = await _devidhistoryService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

    }
}
