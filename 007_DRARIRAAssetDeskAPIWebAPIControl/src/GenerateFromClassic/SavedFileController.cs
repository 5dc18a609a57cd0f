/*
 * Exposes saved-file records through list, single-item, store and delete endpoints. Each is a
 * direct pass-through to ISavedFileService, whose result is returned as 200 OK, with no mapping or
 * checks done here.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class SavedFileController : ControllerBase {
		/// <summary>
		/// Injected once per controller instance and used by every action.
		/// </summary>
		private readonly ISavedFileService _savedfileService;


		public SavedFileController(ISavedFileService savedfileService)
        {
			_savedfileService = savedfileService;
		}
    
        /// <summary>
        /// GET api/SavedFile?pageIndex=2&amp;pageSize=20 sends 2 and 20 to GetAsync; omitting both
        /// sends 0 and -1.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var ret = await _savedfileService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(ret);
        }

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) {
			// Parsing happens in the controller, so a malformed id raises an exception here
			// instead of reaching GetByIdAsync.
			var ret = await _savedfileService.GetByIdAsync(long.Parse(id), cancellationToken);
			return Ok(ret);
		}

		[HttpPut]
        public async Task<IActionResult> Put([FromBody] SavedFileIOModel model, CancellationToken cancellationToken)
        {
			var ret = await _savedfileService.StoreAsync(model, cancellationToken);
			return Ok(ret);
		}

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken){
			var ret = await _savedfileService.DeleteAsync(id, cancellationToken);
			return Ok(ret);
        }

    }
}
