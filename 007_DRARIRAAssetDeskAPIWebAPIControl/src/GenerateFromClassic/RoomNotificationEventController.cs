/*
 * Serves RoomNotificationEvent records at api/RoomNotificationEvent to authenticated callers.
 * Paging, lookup, storing and deletion are handed to IRoomNotificationEventService, and each
 * result returns as 200 OK.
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
    public class RoomNotificationEventController : ControllerBase
    {
		private readonly IRoomNotificationEventService _roomnotificationeventService;

		public RoomNotificationEventController(IRoomNotificationEventService roomnotificationeventService)
        {
            _roomnotificationeventService = roomnotificationeventService;
        }

        /// <summary>
        /// cancellationToken is bound from the request's abort signal, so a client that disconnects
        /// can cancel the service call.
        /// </summary>
        [HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) => Ok(await _roomnotificationeventService.GetAsync(cancellationToken, pageIndex, pageSize));

        /// <summary>
        /// An id of "12" parses to 12L. A value beyond the range of long, such as twenty digits,
        /// makes long.Parse throw an OverflowException.
        /// </summary>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) => Ok(await _roomnotificationeventService.GetByIdAsync(long.Parse(id), cancellationToken));

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] RoomNotificationEventIOModel model, CancellationToken cancellationToken) => Ok(await _roomnotificationeventService.StoreAsync(model, cancellationToken));

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) => Ok(await _roomnotificationeventService.DeleteAsync(id, cancellationToken));

    }
}
