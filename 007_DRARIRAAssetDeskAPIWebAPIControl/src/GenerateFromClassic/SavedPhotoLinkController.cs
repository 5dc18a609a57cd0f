/*
 * Handles saved-photo-link records for authenticated callers by delegating listing, lookup,
 * storing and deleting to ISavedPhotoLinkService. Each action awaits one service method, passing
 * the request's cancellation token, and returns the result unchanged with Ok.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class SavedPhotoLinkController : ControllerBase {
		private readonly ISavedPhotoLinkService _savedphotolinkService;


		public SavedPhotoLinkController(ISavedPhotoLinkService savedphotolinkService)
        {
			_savedphotolinkService = savedphotolinkService;
		}
    
        /// <summary>
        /// Defaults 0 and -1 apply only when the query string leaves the parameters out; a
        /// non-integer value fails binding and gets 400 from [ApiController].
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var ret = await _savedphotolinkService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(ret);
        }

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) {
			// The string id is turned into a long before the lookup, so the service receives a
			// number, and a malformed id throws here.
			var ret = await _savedphotolinkService.GetByIdAsync(long.Parse(id), cancellationToken);
			return Ok(ret);
		}

		[HttpPut]
        public async Task<IActionResult> Put([FromBody] SavedPhotoLinkIOModel model, CancellationToken cancellationToken)
        {
			var ret = await _savedphotolinkService.StoreAsync(model, cancellationToken);
			return Ok(ret);
		}

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken){
			var ret = await _savedphotolinkService.DeleteAsync(id, cancellationToken);
			return Ok(ret);
        }

    }
}
