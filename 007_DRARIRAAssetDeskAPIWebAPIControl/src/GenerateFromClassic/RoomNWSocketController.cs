/*
 * Serves RoomNWSocket records at api/RoomNWSocket to authenticated callers. Each action forwards
 * to the injected IRoomNWSocketService and returns its result with 200 OK, so any rule on the data
 * lives in the service.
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
    public class RoomNWSocketController : ControllerBase
    {
		/// <summary>
		/// The only dependency the controller holds; assigned once in the constructor.
		/// </summary>
		private readonly IRoomNWSocketService _roomnwsocketService;

		public RoomNWSocketController(IRoomNWSocketService roomnwsocketService)
        {
            _roomnwsocketService = roomnwsocketService;
        }

        [HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) => Ok(await _roomnwsocketService.GetAsync(cancellationToken, pageIndex, pageSize));

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) => Ok(await _roomnwsocketService.GetByIdAsync(long.Parse(id), cancellationToken));

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] RoomNWSocketIOModel model, CancellationToken cancellationToken) => Ok(await _roomnwsocketService.StoreAsync(model, cancellationToken));

        /// <summary>
        /// Unlike Get by id, id binds straight to long. With [ApiController], a non-numeric value
        /// is answered with 400 before this body runs.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) => Ok(await _roomnwsocketService.DeleteAsync(id, cancellationToken));

    }
}
