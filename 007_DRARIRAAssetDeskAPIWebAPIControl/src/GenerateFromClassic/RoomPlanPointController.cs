/*
 * Serves RoomPlanPoint records at api/RoomPlanPoint to authenticated callers. Each action passes
 * its input to the injected IRoomPlanPointService and returns the service result in a 200 OK.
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
    public class RoomPlanPointController : ControllerBase
    {
		private readonly IRoomPlanPointService _roomplanpointService;

		public RoomPlanPointController(IRoomPlanPointService roomplanpointService)
        {
            _roomplanpointService = roomplanpointService;
        }

        [HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) => Ok(await _roomplanpointService.GetAsync(cancellationToken, pageIndex, pageSize));

        /// <summary>
        /// long.Parse runs before the service call, so a malformed id fails in the controller and
        /// the service is never reached.
        /// </summary>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) => Ok(await _roomplanpointService.GetByIdAsync(long.Parse(id), cancellationToken));

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] RoomPlanPointIOModel model, CancellationToken cancellationToken) => Ok(await _roomplanpointService.StoreAsync(model, cancellationToken));

        /// <summary>
        /// Here the long id comes from model binding rather than from long.Parse.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) => Ok(await _roomplanpointService.DeleteAsync(id, cancellationToken));

    }
}
