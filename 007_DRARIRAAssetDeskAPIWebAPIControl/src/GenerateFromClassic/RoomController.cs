/*
 * Serves Room records at api/Room to authenticated callers. The four basic actions match the other
 * room controllers, and four extra routes reach full-info reads, a full-info store and a select
 * list. Every action only forwards to IRoomService and returns its result with 200 OK, so the
 * rules for the data live in the service.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class RoomController : ControllerBase
    {
		/// <summary>
		/// Assigned once in the constructor; every action forwards to it.
		/// </summary>
		private readonly IRoomService _roomService;

		public RoomController(IRoomService roomService)
        {
            _roomService = roomService;
        }

        [HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) => Ok(await _roomService.GetAsync(cancellationToken, pageIndex, pageSize));

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) => Ok(await _roomService.GetByIdAsync(long.Parse(id), cancellationToken));

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] RoomIOModel model, CancellationToken cancellationToken) => Ok(await _roomService.StoreAsync(model, cancellationToken));

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) => Ok(await _roomService.DeleteAsync(id, cancellationToken));

        /// <summary>
        /// Handles the id like Get by id, as a string converted by long.Parse. Its own literal
        /// prefix keeps this route from colliding with Get by id.
        /// </summary>
        [HttpGet("GetFullInfo/{id}")]
        public async Task<IActionResult> GetFullInfo([FromRoute] string id, CancellationToken cancellationToken) => Ok(await _roomService.GetFullInfoByIdAsync(long.Parse(id), cancellationToken));

        /// <summary>
        /// Takes nothing from the request but the cancellation token. The literal segment outranks
        /// the {id} template, so GET api/Room/GetFullInfoList does not reach Get by id.
        /// </summary>
        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken) => Ok(await _roomService.GetFullInfoListByUserAdminIDAsync(cancellationToken));

        /// <summary>
        /// Only model.BaseInfo is passed on, to the same StoreAsync that plain Put uses; other
        /// parts of the posted model are not forwarded.
        /// </summary>
        [HttpPut("StoreFullInfo")]
        public async Task<IActionResult> StoreFullInfo([FromBody] RoomFullInfoIOModel model, CancellationToken cancellationToken) => Ok(await _roomService.StoreAsync(model.BaseInfo, cancellationToken));

        /// <summary>
        /// Like GetFullInfoList, this literal route wins over {id}, so "GetSelectList" is never
        /// parsed as an id.
        /// </summary>
        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken) => Ok(await _roomService.GetSelectListAsync(cancellationToken));
    }
}
