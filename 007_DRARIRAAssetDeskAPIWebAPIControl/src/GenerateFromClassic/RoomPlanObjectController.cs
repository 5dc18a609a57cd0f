/*
 * Serves RoomPlanObject records at api/RoomPlanObject to authenticated callers. Every action
 * forwards to the injected IRoomPlanObjectService and wraps its result in a 200 OK, with no logic
 * of its own.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class RoomPlanObjectController : ControllerBase
    {
		private readonly IRoomPlanObjectService _roomplanobjectService;

		public RoomPlanObjectController(IRoomPlanObjectService roomplanobjectService)
        {
            _roomplanobjectService = roomplanobjectService;
        }

        /// <summary>
        /// Paging values are forwarded as given. With no query string, the service sees pageIndex 0
        /// and pageSize -1.
        /// </summary>
        [HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) => Ok(await _roomplanobjectService.GetAsync(cancellationToken, pageIndex, pageSize));

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) => Ok(await _roomplanobjectService.GetByIdAsync(long.Parse(id), cancellationToken));

        /// <summary>
        /// Storing goes through PUT on the bare route with a RoomPlanObjectIOModel body; no POST
        /// route exists.
        /// </summary>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] RoomPlanObjectIOModel model, CancellationToken cancellationToken) => Ok(await _roomplanobjectService.StoreAsync(model, cancellationToken));

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) => Ok(await _roomplanobjectService.DeleteAsync(id, cancellationToken));

    }
}
