/*
 * Forwards api/SavedPhoto requests to ISavedPhotoService and returns each service result in a 200
 * response. The controller adds authorization and binding only.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {
    /// <summary>
    /// The route template api/[controller] becomes api/SavedPhoto, and the Authorize attribute
    /// gates all actions.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class SavedPhotoController : ControllerBase {
		private readonly ISavedPhotoService _savedphotoService;


		public SavedPhotoController(ISavedPhotoService savedphotoService)
        {
			_savedphotoService = savedphotoService;
		}
    
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var ret = await _savedphotoService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(ret);
        }

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) {
			// A route value like "7" becomes 7L; anything long.Parse cannot read throws, and no
			// service call is made.
			var ret = await _savedphotoService.GetByIdAsync(long.Parse(id), cancellationToken);
			return Ok(ret);
		}

		[HttpPut]
        public async Task<IActionResult> Put([FromBody] SavedPhotoIOModel model, CancellationToken cancellationToken)
        {
			var ret = await _savedphotoService.StoreAsync(model, cancellationToken);
			return Ok(ret);
		}

        /// <summary>
        /// GET {id} and DELETE {id} share the same path and differ only by HTTP verb; this one
        /// binds the id as long.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken){
			var ret = await _savedphotoService.DeleteAsync(id, cancellationToken);
			return Ok(ret);
        }

    }
}
