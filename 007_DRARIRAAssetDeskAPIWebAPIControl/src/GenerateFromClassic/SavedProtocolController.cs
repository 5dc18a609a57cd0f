/*
 * Provides api/SavedProtocol endpoints that hand every request to ISavedProtocolService and answer
 * with its result as 200 OK. State lives entirely in the service; the controller only binds
 * inputs.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class SavedProtocolController : ControllerBase {
		private readonly ISavedProtocolService _savedprotocolService;


		public SavedProtocolController(ISavedProtocolService savedprotocolService)
        {
			_savedprotocolService = savedprotocolService;
		}
    
        /// <summary>
        /// Example: a bare GET api/SavedProtocol calls GetAsync with pageIndex 0 and pageSize -1.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var ret = await _savedprotocolService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(ret);
        }

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) {
			var ret = await _savedprotocolService.GetByIdAsync(long.Parse(id), cancellationToken);
			return Ok(ret);
		}

		[HttpPut]
        public async Task<IActionResult> Put([FromBody] SavedProtocolIOModel model, CancellationToken cancellationToken)
        {
			// StoreAsync receives the deserialized body as is; this PUT route carries no id, so
			// the model alone reaches the service.
			var ret = await _savedprotocolService.StoreAsync(model, cancellationToken);
			return Ok(ret);
		}

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken){
			var ret = await _savedprotocolService.DeleteAsync(id, cancellationToken);
			return Ok(ret);
        }

    }
}
