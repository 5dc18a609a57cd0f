/*
 * Serves room-type records over HTTP. Each action forwards its arguments to the injected
 * IRoomTypeService and wraps whatever the service returns in a 200 response. The controller keeps
 * no state beyond that service reference.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {
    /// <summary>
    /// The [controller] token resolves to RoomType, giving api/RoomType, and [Authorize] covers
    /// every action.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class RoomTypeController : ControllerBase {
		private readonly IRoomTypeService _roomtypeService;


		public RoomTypeController(IRoomTypeService roomtypeService)
        {
			_roomtypeService = roomtypeService;
		}
    
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var ret = await _roomtypeService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(ret);
        }

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) {
			// long.Parse throws for a non-numeric or out-of-range id, so the exception leaves the
			// action before the service is reached.
			var ret = await _roomtypeService.GetByIdAsync(long.Parse(id), cancellationToken);
			return Ok(ret);
		}

		[HttpPut]
        public async Task<IActionResult> Put([FromBody] RoomTypeIOModel model, CancellationToken cancellationToken)
        {
			var ret = await _roomtypeService.StoreAsync(model, cancellationToken);
			return Ok(ret);
		}

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken){
			var ret = await _roomtypeService.DeleteAsync(id, cancellationToken);
			return Ok(ret);
        }

        /// <summary>
        /// Literal route segments outrank route parameters, so GetSelectList is not matched as an
        /// {id}.
        /// </summary>
        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            var ret = await _roomtypeService.GetSelectListAsync(cancellationToken);
            return Ok(ret);
        }

    }
}
