/*
 * Serves RoomPlan records at api/RoomPlan to authenticated callers. Each action hands its
 * arguments to the injected IRoomPlanService and returns the result unchanged inside a 200 OK.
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
    public class RoomPlanController : ControllerBase
    {
		private readonly IRoomPlanService _roomplanService;

		/// <summary>
		/// The service comes from dependency injection; the controller keeps no other state.
		/// </summary>
		public RoomPlanController(IRoomPlanService roomplanService)
        {
            _roomplanService = roomplanService;
        }

        [HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) => Ok(await _roomplanService.GetAsync(cancellationToken, pageIndex, pageSize));

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) => Ok(await _roomplanService.GetByIdAsync(long.Parse(id), cancellationToken));

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] RoomPlanIOModel model, CancellationToken cancellationToken) => Ok(await _roomplanService.StoreAsync(model, cancellationToken));

        /// <summary>
        /// Returns 200 with whatever DeleteAsync yields; the controller does not turn a missing id
        /// into 404.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) => Ok(await _roomplanService.DeleteAsync(id, cancellationToken));

    }
}
