/*
 * Serves RoomPlanWallElement records at api/RoomPlanWallElement to authenticated callers. Requests
 * go unchanged to the injected IRoomPlanWallElementService, and each result comes back inside a
 * 200 OK.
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
    public class RoomPlanWallElementController : ControllerBase
    {
		/// <summary>
		/// Readonly, so the service instance cannot be swapped after construction.
		/// </summary>
		private readonly IRoomPlanWallElementService _roomplanwallelementService;

		public RoomPlanWallElementController(IRoomPlanWallElementService roomplanwallelementService)
        {
            _roomplanwallelementService = roomplanwallelementService;
        }

        /// <summary>
        /// Results are wrapped in Ok without inspection, so even an empty page returns status 200.
        /// </summary>
        [HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) => Ok(await _roomplanwallelementService.GetAsync(cancellationToken, pageIndex, pageSize));

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) => Ok(await _roomplanwallelementService.GetByIdAsync(long.Parse(id), cancellationToken));

        /// <summary>
        /// A body that fails model validation is rejected with 400 by [ApiController] before
        /// StoreAsync runs.
        /// </summary>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] RoomPlanWallElementIOModel model, CancellationToken cancellationToken) => Ok(await _roomplanwallelementService.StoreAsync(model, cancellationToken));

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) => Ok(await _roomplanwallelementService.DeleteAsync(id, cancellationToken));

    }
}
