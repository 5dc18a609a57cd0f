/*
 * Handles authenticated HTTP requests under api/PurchaseOfferEventText by passing them to the
 * injected IPurchaseOfferEventTextService for paged reads, reads by id, stores and deletes. Each
 * action awaits the service with the request's cancellation token. The service result is returned
 * unchanged in a 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {

    /// <summary>
    /// The [controller] token gives api/PurchaseOfferEventText. [Authorize] requires authentication
    /// for every action.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class PurchaseOfferEventTextController : ControllerBase
    {
        private readonly IPurchaseOfferEventTextService _purchaseoffereventtextService;

        public PurchaseOfferEventTextController(IPurchaseOfferEventTextService purchaseoffereventtextService)
        {
            _purchaseoffereventtextService = purchaseoffereventtextService;
        }

        /// <summary>
        /// If the query lacks them, pageIndex is 0 and pageSize is -1. This action does no range
        /// checks, so negative or oversized values reach the service unchanged.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _purchaseoffereventtextService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The string route value is converted with Int64.Parse, which throws on non-numeric or
            // out-of-range input. Nothing here catches that exception.
            var result = await _purchaseoffereventtextService.GetByIdAsync(Int64.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] PurchaseOfferEventTextIOModel model, CancellationToken cancellationToken)
        {
            // The model is read from the request body and stored through the service. The
            // service's return value is sent back.
            var result = await _purchaseoffereventtextService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// The id is bound as Int64 by the framework, so invalid values end in the automatic 400
        /// from [ApiController].
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
        {
            var result = await _purchaseoffereventtextService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }
    }
}
