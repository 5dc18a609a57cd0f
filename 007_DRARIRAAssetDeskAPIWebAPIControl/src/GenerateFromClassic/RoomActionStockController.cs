/*
 * Serves RoomActionStock records at api/RoomActionStock to authenticated callers. Each request
 * goes unchanged to the injected IRoomActionStockService, and its result comes back in a 200 OK.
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
    public class RoomActionStockController : ControllerBase
    {
		private readonly IRoomActionStockService _roomactionstockService;

		public RoomActionStockController(IRoomActionStockService roomactionstockService)
        {
            _roomactionstockService = roomactionstockService;
        }

        /// <summary>
        /// Omitted query values default to pageIndex 0 and pageSize -1, and both pass to the
        /// service without any check here.
        /// </summary>
        [HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1) => Ok(await _roomactionstockService.GetAsync(cancellationToken, pageIndex, pageSize));

        /// <summary>
        /// long.Parse converts the string id here, so a non-numeric id such as "abc" throws. Delete
        /// binds straight to long and gets the automatic 400 response instead.
        /// </summary>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) => Ok(await _roomactionstockService.GetByIdAsync(long.Parse(id), cancellationToken));

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] RoomActionStockIOModel model, CancellationToken cancellationToken) => Ok(await _roomactionstockService.StoreAsync(model, cancellationToken));

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken) => Ok(await _roomactionstockService.DeleteAsync(id, cancellationToken));

    }
}
