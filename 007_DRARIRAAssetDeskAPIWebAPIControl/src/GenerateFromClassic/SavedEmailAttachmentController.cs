/*
 * Handles saved email attachments over HTTP: the four actions each await one
 * ISavedEmailAttachmentService method and return its result as 200 OK. Cancellation tokens are
 * bound from the request's abort signal and forwarded, so the service can observe a dropped
 * client.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class SavedEmailAttachmentController : ControllerBase {
		/// <summary>
		/// Supplied by dependency injection through the constructor and never reassigned.
		/// </summary>
		private readonly ISavedEmailAttachmentService _savedemailattachmentService;


		public SavedEmailAttachmentController(ISavedEmailAttachmentService savedemailattachmentService)
        {
			_savedemailattachmentService = savedemailattachmentService;
		}
    
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var ret = await _savedemailattachmentService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(ret);
        }

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) {
			// Example: GET api/SavedEmailAttachment/42 parses to 42L, while "abc" makes long.Parse
			// throw.
			var ret = await _savedemailattachmentService.GetByIdAsync(long.Parse(id), cancellationToken);
			return Ok(ret);
		}

		/// <summary>
		/// A body that cannot be deserialized into SavedEmailAttachmentIOModel is rejected by
		/// [ApiController] with 400 before StoreAsync runs.
		/// </summary>
		[HttpPut]
        public async Task<IActionResult> Put([FromBody] SavedEmailAttachmentIOModel model, CancellationToken cancellationToken)
        {
			var ret = await _savedemailattachmentService.StoreAsync(model, cancellationToken);
			return Ok(ret);
		}

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken){
			var ret = await _savedemailattachmentService.DeleteAsync(id, cancellationToken);
			return Ok(ret);
        }

    }
}
