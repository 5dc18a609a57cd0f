/*
 * Routes api/SavedEmail requests to ISavedEmailService, one service call per action, and returns
 * each result with Ok. Paging arguments, ids and the posted model pass through unchanged.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {
    /// <summary>
    /// With [Authorize] at class level, an unauthenticated caller is refused before any action here
    /// runs.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class SavedEmailController : ControllerBase {
		private readonly ISavedEmailService _savedemailService;


		public SavedEmailController(ISavedEmailService savedemailService)
        {
			_savedemailService = savedemailService;
		}
    
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var ret = await _savedemailService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(ret);
        }

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) {
			// The id arrives as text and is converted here; values outside the long range throw
			// OverflowException, and non-digits throw FormatException.
			var ret = await _savedemailService.GetByIdAsync(long.Parse(id), cancellationToken);
			return Ok(ret);
		}

		[HttpPut]
        public async Task<IActionResult> Put([FromBody] SavedEmailIOModel model, CancellationToken cancellationToken)
        {
			var ret = await _savedemailService.StoreAsync(model, cancellationToken);
			return Ok(ret);
		}

        /// <summary>
        /// The id here is typed long, so binding rather than long.Parse validates it, and a bad
        /// value yields 400.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken){
			var ret = await _savedemailService.DeleteAsync(id, cancellationToken);
			return Ok(ret);
        }

    }
}
