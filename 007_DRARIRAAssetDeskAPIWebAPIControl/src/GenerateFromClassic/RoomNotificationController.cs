/*
 * Serves RoomNotification records at api/RoomNotification to authenticated callers. Each request
 * goes to the injected IRoomNotificationService, and the controller wraps the result in a 200 OK
 * without inspecting it.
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
    public class RoomNotificationController : ControllerBase
    {
		private readonly IRoomNotificationService _roomnotificationService;

		public RoomNotificationController(IRoomNotificationService roomnotificationService)
        {
            _roomnotificationService = roomnotificationService;
        }

        /// <summary>
        /// Both Get actions share this controller's route. The parameterless template matches
        /// api/RoomNotification, and the {id} template matches one extra segment.
        /// </summary>
        [HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) => Ok(await _roomnotificationService.GetAsync(cancellationToken, pageIndex, pageSize));

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) => Ok(await _roomnotificationService.GetByIdAsync(long.Parse(id), cancellationToken));

        /// <summary>
        /// With [ApiController], a body that fails model validation gets a 400 before StoreAsync is
        /// called.
        /// </summary>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] RoomNotificationIOModel model, CancellationToken cancellationToken) => Ok(await _roomnotificationService.StoreAsync(model, cancellationToken));

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) => Ok(await _roomnotificationService.DeleteAsync(id, cancellationToken));

    }
}
