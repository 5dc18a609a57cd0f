/*
 * Serves HTTP endpoints under api/ValueAddedText for authorized callers to page through, fetch,
 * store and delete value-added-text records. Every action forwards its input to the injected
 * service and returns the JsonResponse via Ok, so the status is 200 unless the call throws.
 */
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ValueAddedTextController : ControllerBase
    {
        /// <summary>
        /// Set once from dependency injection; it is the controller's only state.
        /// </summary>
        private readonly IValueAddedTextService _valueaddedtextService;
        public ValueAddedTextController(IValueAddedTextService valueaddedtextService)
        {
            _valueaddedtextService = valueaddedtextService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse result = await _valueaddedtextService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse throws on an id string that is not a valid long, such as "abc".
            JsonResponse result = await _valueaddedtextService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);

        }
        [HttpPut]
		public async Task<IActionResult> Put([FromBody] ValueAddedTextIOModel model, CancellationToken cancellationToken)
		{
			JsonResponse result = await _valueaddedtextService.StoreAsync(model, cancellationToken);
			return Ok(result);

		}
        [HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            JsonResponse result = await _valueaddedtextService.DeleteAsync(id, cancellationToken);
            return Ok(result);
 
        }

    }
}
