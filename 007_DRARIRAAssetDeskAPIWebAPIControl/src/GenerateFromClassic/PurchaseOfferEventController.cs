/*
 * Handles authenticated HTTP requests under api/PurchaseOfferEvent by passing them to the injected
 * IPurchaseOfferEventService. Every action forwards its inputs and the request's cancellation
 * token, awaits the service and wraps the result in a 200 OK, keeping no state of its own.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {

    /// <summary>
    /// Requests go to api/PurchaseOfferEvent. The class-level [Authorize] covers all four actions.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class PurchaseOfferEventController : ControllerBase
    {
        private readonly IPurchaseOfferEventService _purchaseoffereventService;

        public PurchaseOfferEventController(IPurchaseOfferEventService purchaseoffereventService)
        {
            _purchaseoffereventService = purchaseoffereventService;
        }

        /// <summary>
        /// Omitted query values fall back to pageIndex 0 and pageSize -1. Any paging rule,
        /// including what -1 does, lives in the service.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _purchaseoffereventService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // For example, an id of "12" becomes 12L. An id of "1.5" or one above Int64.MaxValue
            // throws uncaught from Int64.Parse.
            var result = await _purchaseoffereventService.GetByIdAsync(Int64.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] PurchaseOfferEventIOModel model, CancellationToken cancellationToken)
        {
            // The body is one PurchaseOfferEventIOModel, which is stored through the service's
            // single-model StoreAsync.
            var result = await _purchaseoffereventService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// Because the id is an Int64 route parameter, [ApiController] returns 400 for a
        /// non-numeric id and the service is never called.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
        {
            var result = await _purchaseoffereventService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }
    }
}
